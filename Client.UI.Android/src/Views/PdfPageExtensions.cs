/*
 * Turns a PDF view's zero-based Page into a one-based label (Page 0 gives "1"), or returns null
 * for a null view.
 */
using Com.Pelteno.Pdf;

namespace Client.UI.Android.Views
{
    public static class PdfPageExtensions
    {
        public static string GetPageNumber(this IPeltenoPDFView page)
        {
            if (page != null)
            {
                return string.Format("{0}", page.Page + 1);
            }

            return null;
        }
    }
}
