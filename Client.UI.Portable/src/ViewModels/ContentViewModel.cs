using System;
using System.Threading.Tasks;
using Client.Core.Portable.Interfaces;
using Portable.Localization;

namespace Client.UI.Portable.ViewModels
{
    /// <summary>
    /// A page for content of a type yet unknown: it finds out the content's address (a bundle's start file)
    /// and MIME type, and puts the page that shows that type in its place. Content that the app cannot show stays here.
    /// </summary>
    public class ContentViewModel : PageViewModel
    {
        private readonly IUriHandler _uriHandler;
        private readonly IMimeTypeProviderResolver _mimeTypeProviderResolver;

        public ContentViewModel(IUriHandler uriHandler, IMimeTypeProviderResolver mimeTypeProviderResolver)
        {
            _uriHandler = uriHandler;
            _mimeTypeProviderResolver = mimeTypeProviderResolver;
        }

        public override async Task Load()
        {
            Title = AppStrings.Content;
            try
            {
                IsLoading = true;
                var uri = await _uriHandler.Handle(Uri);
                var mimeType = await _mimeTypeProviderResolver.Resolve(uri).GetMimeType(uri);
                var page = History.NewContentPage(uri, mimeType);
                IsLoading = false;
                InvokeOnMainThread(() => History.Push(page));
            }
            catch (Exception ex)
            {
                IsLoading = false;
                HandleError(ex, ErrorMessages.AtContentOpening);
            }
            IsLoaded = true;
        }
    }
}
