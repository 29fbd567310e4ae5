/*
 * Returns information about one bundle file, looked up by path, as a stream.
 */
using System.IO;
using System.Threading.Tasks;

namespace Client.BundleServices.Portable.Interfaces
{
    public interface IBundleFileInfoSource
    {
        Task<Stream> ReadFileInfo(string filePath);
    }
}
