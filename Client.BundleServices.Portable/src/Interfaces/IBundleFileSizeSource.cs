/*
 * Gets the size of a bundle file, looked up by path, as an int.
 */
using System.Threading.Tasks;

namespace Client.BundleServices.Portable.Interfaces
{
    public interface IBundleFileSizeSource
    {
        Task<int> GetFileSize(string path);
    }
}
