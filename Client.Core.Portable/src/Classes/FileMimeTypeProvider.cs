/*
 * Resolves a MIME type from the URI's path through MimeTypeHelper.FromPath; the async method never
 * awaits, so it finishes synchronously, and subclasses may override it.
 */
using System.Threading.Tasks;
using Client.Core.Portable.Helpers;
using Client.Core.Portable.Interfaces;

namespace Client.Core.Portable.Classes
{
    public class FileMimeTypeProvider : IFileMimeTypeProvider
    {
        public virtual async Task<string> GetMimeType(string uri)
        {
            return MimeTypeHelper.FromPath(uri);
        }
    }
}
