/*
 * Forwards PDF reader events to the PdfView and its view model. Selecting a rectangle activates
 * the selection with its id, unselecting clears the active selection, and a change of visible
 * pages stores their numbers. Taps on the document toggle the seek bar, except in drawing mode,
 * and any document motion hides the bar if it is shown.
 */
using Android.Runtime;
using Android.Views;
using Com.Pelteno.Pdf;
using Client.UI.Android.Views;

namespace Client.UI.Android.Customization
{
    public class PdfReaderListener : ReaderViewListener
    {
        private readonly PdfView _pdfView;

        public PdfReaderListener(PdfView pdfView)
        {
            _pdfView = pdfView;
        }

        public override void OnRectangleSelected(ReaderViewSelection selection)
        {
            _pdfView.ViewModel.ActivateSelection(selection.Id);
            
        }

        public override void OnDisplayedViewChanged(int[] pageNumbers)
        {
            _pdfView.ViewModel.CurrentPageNumbers = pageNumbers;
        }

        public override void RectangleUnselected()
        {
            _pdfView.ViewModel.ActiveSelection = null;
        }

        public override void TapMainDocArea()
        {
            // In drawing mode a tap leaves the seek bar as it is.
            if (_pdfView.ReaderView.ViewMode == ReaderMode.Drawing)
                return;

            if (_pdfView.SeekBar.Visibility==ViewStates.Visible)
            {
                _pdfView.HideSeekBar();
                return;
            }
            else
            {
                _pdfView.ShowSeekBar();
            }
        }

        public override void DocMotion()
        {
            if (_pdfView.SeekBar.Visibility == ViewStates.Visible)
            {
             _pdfView.HideSeekBar();   
            }
        }
    }
}
