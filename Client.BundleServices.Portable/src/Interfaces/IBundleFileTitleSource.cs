/*
 * Gets the title of a bundle file, looked up by path.
 */
using System.Threading.Tasks;

namespace Client.BundleServices.Portable.Interfaces
{
    public interface IBundleFileTitleSource
    {
        Task<string> GetFileTitle(string path);
    }
}
