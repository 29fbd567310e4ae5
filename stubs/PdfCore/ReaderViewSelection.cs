// Stand-in for the PDF engine's ReaderViewSelection (Com.Pelteno.Pdf): a selection rectangle on a
// page, in page points from the page's top-left corner (left, top, right, bottom), with the app's id.
using Android.Graphics;

namespace Com.Pelteno.Pdf
{
    public class ReaderViewSelection : Java.Lang.Object
    {
        public RectF Rect { get; set; }

        public string Id { get; set; }
    }
}
