/*
 * A single-method interface for showing the web page at a given address.
 */
namespace Client.UI.Portable.ViewModels
{
    public interface IWebBrowser
    {
        void ShowWebPage(string url);
    }
}
