/*
 * Asynchronously supplies a bundle's start file name as a string.
 */
using System.Threading.Tasks;

namespace Client.BundleServices.Portable.Interfaces
{
    public interface IBundleStartFileNameSource
    {
        Task<string> GetStartFileName();
    }
}
