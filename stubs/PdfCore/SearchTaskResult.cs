// Stand-in for the PDF engine's SearchTaskResult (Com.Pelteno.Pdf): a text found on a 0-based page with
// the boxes of its hits (page points from the top-left corner). The one current result is kept
// statically; the reader view highlights it on its page.
using Android.Graphics;

namespace Com.Pelteno.Pdf
{
    public class SearchTaskResult : Java.Lang.Object
    {
        private static volatile SearchTaskResult _current;

        public SearchTaskResult(string text, int pageNumber, RectF[] searchBoxes)
        {
            Text = text;
            PageNumber = pageNumber;
            SearchBoxes = searchBoxes;
        }

        public string Text { get; }

        public int PageNumber { get; }

        public RectF[] SearchBoxes { get; }

        public static SearchTaskResult Get()
        {
            return _current;
        }

        public static void Set(SearchTaskResult result)
        {
            _current = result;
        }
    }
}
