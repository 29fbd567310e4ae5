/*
 * Disposable page holding a view model, a URI and a MIME type. It is defined as a default or a
 * content page, then started and shown, and has flags for active state and for protection against
 * removal.
 */
using System;
using Client.UI.Portable.ViewModels;

namespace Client.UI.Portable.Interfaces
{
    public interface IPage : IDisposable
    {
        PageViewModel ViewModel { get; set; }
        string Uri { get; }
        string MimeType { get; }
        bool IsShouldNotBeRemoved { get; set; }
        void DefineAsDefault(string uri);
        void DefineAsContent(string uri, string mimeType);
        void Start();
        void Show();
        bool IsActive { get; set; }
    }
}
