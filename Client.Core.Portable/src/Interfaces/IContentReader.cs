using System.IO;
using System.Threading.Tasks;

namespace Client.Core.Portable.Interfaces
{
    public interface IContentReader
    {
        Task<Stream> ReadContent(string uri);

        /// <summary>
        /// Size of the content, -1 when unknown
        /// </summary>
        Task<int> ReadContentSize(string uri);
    }
}
