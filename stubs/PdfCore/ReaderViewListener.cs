// Stand-in for the PDF engine's ReaderViewListener (Com.Pelteno.Pdf): what the reader view reports: a
// selection rectangle tapped or let go, the 0-based pages of a newly displayed view, a tap on the page
// area that hit nothing, and a scroll or drag.
namespace Com.Pelteno.Pdf
{
    public abstract class ReaderViewListener : Java.Lang.Object
    {
        public abstract void OnRectangleSelected(ReaderViewSelection selection);

        public abstract void OnDisplayedViewChanged(int[] pageNumbers);

        public abstract void RectangleUnselected();

        public abstract void TapMainDocArea();

        public abstract void DocMotion();
    }
}
