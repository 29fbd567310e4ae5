// Stand-in for the PDF engine's IPeltenoPDFView (Com.Pelteno.Pdf): a shown page (0-based) and the
// selection rectangles drawn on it.
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Pelteno.Pdf
{
    public interface IPeltenoPDFView : IJavaObject
    {
        int Page { get; }

        void SetRectangles(IList<ReaderViewSelection> rectangles);
    }
}
