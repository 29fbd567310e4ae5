/*
 * When the PDF reader loads a page view, draws on it the view model's selections whose page number
 * matches. The match uses the number the page view reports, not the pageNumber argument.
 */
using System.Linq;
using Android.Widget;
using Com.Pelteno.Pdf;
using Client.UI.Android.Views;
using Client.UI.Portable.ViewModels;

namespace Client.UI.Android.Customization
{
    class PdfLoadPageListener : ReaderAdapterListener
    {
        private readonly PdfView _pdfView;

        public PdfLoadPageListener(PdfView pdfView)
        {
            _pdfView = pdfView;
        }

        public override void OnLoadPage(PeltenoPDFPageView page, int pageNumber)
        {
            _pdfView.DrawSelections(page, _pdfView.ViewModel.Selections.Where(s => s.PageNumber == page.GetPageNumber()));
        }
    }
}
