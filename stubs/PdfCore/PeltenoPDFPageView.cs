// Stand-in for the PDF engine's page view (Com.Pelteno.Pdf): one shown page (0-based), nothing drawn.
// It keeps its selection rectangles and the selected one, the rectangle drawn on it and the search
// hits on it, all in page points from the page's top-left corner, and shows them as its text.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Android.Content;
using Android.Graphics;
using Android.Views;

namespace Com.Pelteno.Pdf
{
    public class PeltenoPDFPageView : View, IPeltenoPDFView
    {
        private readonly PeltenoPDFCore _core;
        private IList<ReaderViewSelection> _rectangles = new List<ReaderViewSelection>();
        private IList<LinkInfo> _links;

        internal PeltenoPDFPageView(Context context, PeltenoPDFCore core, int page, RectF bounds) : base(context)
        {
            _core = core;
            Page = page;
            Bounds = bounds;
        }

        public int Page { get; }

        public RectF DrawingRectangle { get; internal set; }

        internal RectF Bounds { get; }

        internal IList<ReaderViewSelection> Rectangles => _rectangles;

        internal string SelectedId { get; set; }

        internal RectF[] SearchBoxes { get; set; }

        public void SetRectangles(IList<ReaderViewSelection> rectangles)
        {
            _rectangles = rectangles.ToList();
        }

        internal LinkInfo LinkAt(float x, float y)
        {
            return (_links ?? (_links = _core.GetLinks(Page))).FirstOrDefault(l => Contains(l.Rect, x, y));
        }

        internal static bool Contains(RectF rect, float x, float y)
        {
            return x >= rect.Left && x <= rect.Right && y >= rect.Top && y <= rect.Bottom;
        }

        // As the screen shows it: the page as the user counts (from 1), then what is drawn on it.
        public override string ToString()
        {
            var text = new StringBuilder("page ").Append(Page + 1);
            foreach (var rectangle in _rectangles)
            {
                text.Append(", rect ").Append(rectangle.Id).Append(' ').Append(Format(rectangle.Rect)).Append(rectangle.Id == SelectedId ? " (selected)" : "");
            }
            if (DrawingRectangle != null)
            {
                text.Append(", drawing ").Append(Format(DrawingRectangle));
            }
            if (SearchBoxes != null)
            {
                text.Append(", found ").Append(string.Join(" ", SearchBoxes.Select(Format)));
            }
            return text.ToString();
        }

        private static string Format(RectF rect)
        {
            return string.Join(",", new[] {rect.Left, rect.Top, rect.Right, rect.Bottom}.Select(v => v.ToString("0.#", CultureInfo.InvariantCulture)));
        }
    }
}
