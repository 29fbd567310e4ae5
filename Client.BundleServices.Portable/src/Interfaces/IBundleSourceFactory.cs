/*
 * Builds the source that supplies a bundle's files for a given request.
 */
using Client.Core.Portable.Models;

namespace Client.BundleServices.Portable.Interfaces
{
    public interface IBundleSourceFactory
    {
        IBundleSource Create(BundleRequest request);
    }
}
