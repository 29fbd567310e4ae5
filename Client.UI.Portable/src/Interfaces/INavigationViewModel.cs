/*
 * Exposes the selected tab and opens a new tab at a URI.
 */
namespace Client.UI.Portable.Interfaces
{
    public interface INavigationViewModel
    {
        ITab SelectedTab { get; }
        void NewTab(string uri);
    }
}
