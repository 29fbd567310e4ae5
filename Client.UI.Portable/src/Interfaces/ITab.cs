/*
 * Tab with an id, an index, an editable title, its page and a Close action.
 */
using Client.UI.Portable.ViewModels;

namespace Client.UI.Portable.Interfaces
{
    public interface ITab
    {
        string Id { get; }
        int Index { get; }
        string Title { get; set; }
        IPage Page { get; }
        void Close();
    }
}
