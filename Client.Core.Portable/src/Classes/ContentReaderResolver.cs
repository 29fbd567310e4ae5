/*
 * Picks the content reader for a URI by its form: bundle, file, web, and otherwise the null
 * reader; the readers come in at construction and are returned as they are.
 */
using Client.Core.Portable.Helpers;
using Client.Core.Portable.Interfaces;

namespace Client.Core.Portable.Classes
{
    public class ContentReaderResolver : ContentProviderResolver, IContentReaderResolver
    {
        private readonly IBundleContentReader _bundleContentReader;
        private readonly IFileContentReader _fileContentReader;
        private readonly IHttpContentReader _httpContentReader;
        private readonly INullContentReader _nullContentReader;

        public ContentReaderResolver(IBundleContentReader bundleContentReader, IFileContentReader fileContentReader,
            IHttpContentReader httpContentReader, INullContentReader nullContentReader)
        {
            _bundleContentReader = bundleContentReader;
            _fileContentReader = fileContentReader;
            _httpContentReader = httpContentReader;
            _nullContentReader = nullContentReader;
        }

        public IContentReader Resolve(string uri, string mimeType)
        {
            if (IsBundleUri(uri))
                return _bundleContentReader;
            if (IsFileUri(uri))
                return _fileContentReader;
            if (UriHelper.IsNetUri(uri))
                return _httpContentReader;
            return _nullContentReader;
        }
    }
}
