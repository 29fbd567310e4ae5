// Stand-in for the PDF engine's ReaderAdapterListener (Com.Pelteno.Pdf): told of each page view that
// the adapter loads, with its 0-based page.
namespace Com.Pelteno.Pdf
{
    public abstract class ReaderAdapterListener : Java.Lang.Object
    {
        public abstract void OnLoadPage(PeltenoPDFPageView page, int pageNumber);
    }
}
