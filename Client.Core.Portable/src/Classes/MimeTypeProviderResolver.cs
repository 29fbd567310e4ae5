using Client.Core.Portable.Helpers;
using Client.Core.Portable.Interfaces;

namespace Client.Core.Portable.Classes
{
    /// <summary>
    /// The type of content with a known extension comes from its path; a web address without one is asked of the net
    /// </summary>
    public class MimeTypeProviderResolver : IMimeTypeProviderResolver
    {
        private readonly IFileMimeTypeProvider _fileMimeTypeProvider;
        private readonly IHttpMimeTypeProvider _httpMimeTypeProvider;
        private readonly INullMimeTypeProvider _nullMimeTypeProvider;

        public MimeTypeProviderResolver(IFileMimeTypeProvider fileMimeTypeProvider, IHttpMimeTypeProvider httpMimeTypeProvider,
            INullMimeTypeProvider nullMimeTypeProvider)
        {
            _fileMimeTypeProvider = fileMimeTypeProvider;
            _httpMimeTypeProvider = httpMimeTypeProvider;
            _nullMimeTypeProvider = nullMimeTypeProvider;
        }

        public IMimeTypeProvider Resolve(string uri)
        {
            if (UriHelper.IsNetUri(uri) && MimeTypeHelper.IsUnknown(MimeTypeHelper.FromPath(uri)))
                return _httpMimeTypeProvider;
            if (UriHelper.IsValidScheme(uri))
                return _fileMimeTypeProvider;
            return _nullMimeTypeProvider;
        }
    }
}
