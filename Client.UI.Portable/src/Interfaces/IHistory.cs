/*
 * Page navigation history with a current page. Pages can be pushed by URI or as objects, moved
 * back or forward asynchronously, cleared, and focused or unfocused.
 */
using System.Threading.Tasks;

namespace Client.UI.Portable.Interfaces
{
    public interface IHistory
    {
        IPage CurrentPage { get; set; }
        IPage NewContentPage(string uri, string mimeType);
        void Push(string uri);
        void Focus();
        void Unfocus();
        void Push(IPage page);
        bool CanBack();
        Task Back();
        bool CanForward();
        Task Forward();
        Task Clear();
    }
}
