/*
 * Uses the URI itself as the title, returned unchanged with no lookup.
 */
using System.Threading.Tasks;

namespace Client.Core.Portable.Classes
{
    public class UriTitleProvider : IUriTitleProvider
    {
        public async Task<string> GetTitle(string uri)
        {
            return uri;
        }
    }
}
