/*
 * Search task for the PDF reader that, on each hit, stores the result with SearchTaskResult.Set.
 * It then moves the PdfView to the hit's page and calls ResetupChildren on the reader view.
 */
using Android.Content;
using Android.Runtime;
using Com.Pelteno.Pdf;
using Client.UI.Android.Views;

namespace Client.UI.Android.Customization
{
    public class PdfSearchTask : SearchTask
    {
        private readonly PeltenoPDFReaderView _readerView;
        private readonly PdfView _pdfView;

        public PdfSearchTask(Context context, PeltenoPDFCore core, PeltenoPDFReaderView readerView, PdfView pdfView) : base(context, core)
        {
            _pdfView = pdfView;
            _readerView = readerView;
        }

        protected override void OnTextFound(SearchTaskResult result)
        {
            // The result is stored even when either view is null; only the page jump needs both.
            SearchTaskResult.Set(result);
            if (_pdfView != null && _readerView!=null)
            {
                _pdfView.GoToPage(result.PageNumber + 1);
                _readerView.ResetupChildren();
            }
        }
    }
}
