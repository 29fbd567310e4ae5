// Stand-in for the PDF engine's reader view (Com.Pelteno.Pdf), a renderer: nothing is drawn. It shows
// one view of the document at a time, its page views got from the adapter: in PagesMode.Single view i
// is page i; in PagesMode.Multiply view i is the spread of pages 2i + offset and 2i + offset + 1 that
// exist, with offset 0 (pages 0-1, 2-3, ...) or -1 (page 0 alone, then 1-2, 3-4, ...). Pages are 0-based.
// A change of PagesMode or offset shows the view that holds the first page of the view last set
// (DisplayedViewIndex, a swipe).
// The user's touches come in through Tap, Draw and Scroll (the Device calls them), with points in page
// points from the page's top-left corner; they report to the listeners and the link visitors.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace Com.Pelteno.Pdf
{
    public class PeltenoPDFReaderView : ViewGroup
    {
        private readonly List<ReaderViewListener> _listeners = new List<ReaderViewListener>();
        private readonly List<LinkInfoVisitor> _visitors = new List<LinkInfoVisitor>();
        private BaseAdapter _adapter;
        private PagesMode _pagesMode;
        private int _offset;
        private int _displayedViewIndex;
        private int _firstPage;
        private bool _linksEnabled;
        private int _selectedPage = -1;
        private string _selectedId;

        public PeltenoPDFReaderView(Context context, int displayedViewIndex) : base(context)
        {
            _displayedViewIndex = displayedViewIndex;
        }

        public PagesMode PagesMode
        {
            get => _pagesMode;
            set
            {
                _pagesMode = value;
                Relayout();
            }
        }

        public BaseAdapter Adapter
        {
            get => _adapter;
            set
            {
                _adapter = value;
                RemoveAllViews();
            }
        }

        // The view shown (not a page): setting it shows that view and reports its pages.
        public int DisplayedViewIndex
        {
            get => _displayedViewIndex;
            set
            {
                _displayedViewIndex = value;
                Show(false);
                _firstPage = PageViews().FirstOrDefault()?.Page ?? 0;
            }
        }

        public ReaderMode ViewMode { get; set; }

        // The page view on which the last rectangle was drawn, until the drawing is cancelled.
        public PeltenoPDFPageView CurrentDrawPageView { get; private set; }

        public IList<IPeltenoPDFView> LoadedPages => PageViews().Cast<IPeltenoPDFView>().ToList();

        public int ViewCount
        {
            get
            {
                var pages = _adapter?.Count ?? 0;
                return _pagesMode == PagesMode.Multiply ? (pages + 1 - _offset) / 2 : pages;
            }
        }

        public void SetLinksEnabled(bool enabled)
        {
            _linksEnabled = enabled;
        }

        public void AddLinkInfoVisitor(LinkInfoVisitor visitor)
        {
            _visitors.Add(visitor);
        }

        public void AddListener(ReaderViewListener listener)
        {
            _listeners.Add(listener);
        }

        public void SetOffset(int offset)
        {
            _offset = offset;
            Relayout();
        }

        public void SelectRectangle(int page, string id)
        {
            _selectedPage = page;
            _selectedId = id;
            PageViews().ForEach(SetUp);
        }

        public void UnSelectRectangle()
        {
            SelectRectangle(-1, null);
        }

        public void CancelDrawingRectangle()
        {
            if (CurrentDrawPageView != null)
            {
                CurrentDrawPageView.DrawingRectangle = null;
                CurrentDrawPageView = null;
            }
        }

        // Shows the current search result on its page again (or no hits, once it is cleared).
        public void ResetupChildren()
        {
            PageViews().ForEach(SetUp);
        }

        // Loads the shown page views anew.
        public void Refresh()
        {
            Show(true);
        }

        // A tap on a point of a shown page: on a selection rectangle it selects that one; else it lets
        // the selected one go, then follows a link there or reports a tap on the page area.
        public void Tap(int page, float x, float y)
        {
            var view = PageView(page);
            var hit = view.Rectangles.LastOrDefault(r => PeltenoPDFPageView.Contains(r.Rect, x, y));
            if (hit != null)
            {
                SelectRectangle(page, hit.Id);
                _listeners.ToList().ForEach(l => l.OnRectangleSelected(hit));
                return;
            }
            if (_selectedId != null)
            {
                UnSelectRectangle();
                _listeners.ToList().ForEach(l => l.RectangleUnselected());
            }
            var link = _linksEnabled ? view.LinkAt(x, y) : null;
            if (link != null)
            {
                _visitors.ToList().ForEach(link.AcceptVisitor);
                return;
            }
            _listeners.ToList().ForEach(l => l.TapMainDocArea());
        }

        // A drag from one point of a shown page to another: in drawing mode it draws the rectangle that
        // they span (kept within the page); else it moves the document.
        public void Draw(int page, float x1, float y1, float x2, float y2)
        {
            if (ViewMode != ReaderMode.Drawing)
            {
                _listeners.ToList().ForEach(l => l.DocMotion());
                return;
            }
            var view = PageView(page);
            var bounds = view.Bounds;
            CancelDrawingRectangle();
            view.DrawingRectangle = new RectF(Within(Math.Min(x1, x2), bounds.Left, bounds.Right), Within(Math.Min(y1, y2), bounds.Top, bounds.Bottom),
                Within(Math.Max(x1, x2), bounds.Left, bounds.Right), Within(Math.Max(y1, y2), bounds.Top, bounds.Bottom));
            CurrentDrawPageView = view;
        }

        // A swipe that brings the document to another view.
        public void Scroll(int viewIndex)
        {
            _listeners.ToList().ForEach(l => l.DocMotion());
            DisplayedViewIndex = viewIndex;
        }

        private void Relayout()
        {
            if (ChildCount > 0)
            {
                _displayedViewIndex = _pagesMode == PagesMode.Multiply ? (_firstPage - _offset) / 2 : _firstPage;
                Show(false);
            }
        }

        private void Show(bool reload)
        {
            if (_adapter == null)
            {
                return;
            }
            if (reload)
            {
                RemoveAllViews();
            }
            _displayedViewIndex = Math.Max(0, Math.Min(_displayedViewIndex, ViewCount - 1));
            var pages = PagesOf(_displayedViewIndex);
            foreach (var old in PageViews().Where(v => !pages.Contains(v.Page)))
            {
                RemoveView(old);
            }
            for (var i = 0; i < pages.Length; i++)
            {
                if (PageViews().All(v => v.Page != pages[i]))
                {
                    var view = (PeltenoPDFPageView) _adapter.GetView(pages[i], null, this);
                    AddView(view, i, new LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent));
                    SetUp(view);
                }
            }
            _listeners.ToList().ForEach(l => l.OnDisplayedViewChanged(pages));
        }

        private void SetUp(PeltenoPDFPageView view)
        {
            var result = SearchTaskResult.Get();
            view.SearchBoxes = result != null && result.PageNumber == view.Page ? result.SearchBoxes : null;
            view.SelectedId = view.Page == _selectedPage ? _selectedId : null;
            if (CurrentDrawPageView != null && CurrentDrawPageView != view && CurrentDrawPageView.Page == view.Page)
            {
                view.DrawingRectangle = CurrentDrawPageView.DrawingRectangle;
                CurrentDrawPageView = view;
            }
        }

        private int[] PagesOf(int viewIndex)
        {
            var first = _pagesMode == PagesMode.Multiply ? 2 * viewIndex + _offset : viewIndex;
            var last = _pagesMode == PagesMode.Multiply ? first + 1 : first;
            return Enumerable.Range(first, last - first + 1).Where(p => p >= 0 && p < _adapter.Count).ToArray();
        }

        private List<PeltenoPDFPageView> PageViews()
        {
            return Enumerable.Range(0, ChildCount).Select(i => (PeltenoPDFPageView) GetChildAt(i)).ToList();
        }

        private PeltenoPDFPageView PageView(int page)
        {
            return PageViews().FirstOrDefault(v => v.Page == page) ?? throw new InvalidOperationException("page " + (page + 1) + " is not shown");
        }

        private static float Within(float value, float min, float max)
        {
            return Math.Max(min, Math.Min(max, value));
        }
    }
}
