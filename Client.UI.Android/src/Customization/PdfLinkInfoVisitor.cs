/*
 * Acts on links tapped in a PDF. External URLs go to the view model's Navigate on a worker thread.
 * Internal links jump to a page of the same document, and remote links cause no action.
 */
using System.Threading.Tasks;
using Android.Webkit;
using Android.Widget;
using Com.Pelteno.Pdf;
using Java.Interop;
using Client.UI.Android.Views;

namespace Client.UI.Android.Customization
{
    public class PdfLinkInfoVisitor : LinkInfoVisitor
    {
        private readonly PdfView _pdfView;

        public PdfLinkInfoVisitor(PdfView pdfView)
        {
            _pdfView = pdfView;
        }

      

        public override void VisitExternal(LinkInfoExternal link)
        {
            Task.Run(() =>
            {
                _pdfView.ViewModel.Navigate(link.Url);
            });
        }

        public override void VisitInternal(LinkInfoInternal link)
        {
            // Link page numbers are shifted by one, so a link to page 0 calls GoToPage(1).
            _pdfView.GoToPage(link.PageNumber + 1);
        }

        public override void VisitRemote(LinkInfoRemote link)
        {
        }
    }
}
