/*
 * MIME-type provider with nothing to resolve: every lookup throws NullContentException at call
 * time, not through a faulted task.
 */
using System.Threading.Tasks;
using Client.Core.Portable.Interfaces;

namespace Client.Core.Portable.Classes
{
    public class NullMimeTypeProvider : INullMimeTypeProvider
    {
        public Task<string> GetMimeType(string uri)
        {
            throw new NullContentException();
        }
    }
}
