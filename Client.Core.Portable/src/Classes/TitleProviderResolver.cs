/*
 * Picks the title provider for a URI: bundle first, then file, and every other URI, web ones
 * included, goes to the general URI provider.
 */
using Client.Core.Portable.Interfaces;

namespace Client.Core.Portable.Classes
{
    public class TitleProviderResolver : ContentProviderResolver, ITitleProviderResolver
    {
        private readonly IBundleTitleProvider _bundleTitleProvider;
        private readonly IFileTitleProvider _fileTitleProvider;
        private readonly IUriTitleProvider _uriTitleProvider;

        public TitleProviderResolver(IBundleTitleProvider bundleTitleProvider, IFileTitleProvider fileTitleProvider,
            IUriTitleProvider uriTitleProvider)
        {
            _bundleTitleProvider = bundleTitleProvider;
            _fileTitleProvider = fileTitleProvider;
            _uriTitleProvider = uriTitleProvider;
        }

        public ITitleProvider Resolve(string uri)
        {
            if (IsBundleUri(uri))
                return _bundleTitleProvider;
            if (IsFileUri(uri))
                return _fileTitleProvider;
            return _uriTitleProvider;
        }
    }
}
