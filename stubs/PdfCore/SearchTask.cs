// Stand-in for the PDF engine's SearchTask (Com.Pelteno.Pdf): looks for a text page by page on a
// worker thread, starting at searchPage + direction and stepping by direction (0 steps forward, so that
// a first search takes the search page itself), and hands the first page with a hit to OnTextFound on
// the UI thread; when no page has it, a toast says so.
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Widget;

namespace Com.Pelteno.Pdf
{
    public abstract class SearchTask : Java.Lang.Object
    {
        private readonly Context _context;
        private readonly PeltenoPDFCore _core;

        protected SearchTask(Context context, PeltenoPDFCore core)
        {
            _context = context;
            _core = core;
        }

        public void Go(string text, int direction, int displayPage, int searchPage)
        {
            var step = direction < 0 ? -1 : 1;
            var handler = new Handler(Looper.MainLooper);
            Task.Run(() =>
            {
                for (var page = searchPage + direction; page >= 0 && page < _core.CountPages(); page += step)
                {
                    var boxes = _core.Search(text, page);
                    if (boxes != null)
                    {
                        var result = new SearchTaskResult(text, page, boxes);
                        handler.Post(() => OnTextFound(result));
                        return;
                    }
                }
                handler.Post(() => Toast.MakeText(_context, "Text not found", ToastLength.Short).Show());
            });
        }

        protected abstract void OnTextFound(SearchTaskResult result);
    }
}
