/*
 * Reads bundle-level information as a stream; ServiceBundleSource gets it from the bundle
 * provider.
 */
using System.IO;
using System.Threading.Tasks;

namespace Client.BundleServices.Portable.Interfaces
{
    public interface IBundleInfoSource
    {
        Task<Stream> ReadInfo();
    }
}
