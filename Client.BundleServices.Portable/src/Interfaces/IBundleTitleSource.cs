/*
 * Asynchronously supplies a bundle's title as a string.
 */
using System.Threading.Tasks;
namespace Client.BundleServices.Portable.Interfaces
{
    public interface IBundleTitleSource
    {
        Task<string> GetTitle();
    }
}
