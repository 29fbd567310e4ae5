/*
 * Turns a bundle URI string into a BundleRequest that is ready for opening.
 */
using Client.Core.Portable.Models;

namespace Client.BundleServices.Portable.Interfaces
{
    public interface IBundleRequestConverter
    {
        BundleRequest Convert(string uri);
    }
}
