/*
 * Completes a BundleRequest and returns it; DefaultBundleRequestHandler changes the request in
 * place and returns that same instance.
 */
using Client.Core.Portable.Models;

namespace Client.BundleServices.Portable.Interfaces
{
    public interface IBundleRequestHandler
    {
        BundleRequest Handle(BundleRequest request);
    }
}
