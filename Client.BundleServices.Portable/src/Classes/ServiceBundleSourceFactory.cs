using Client.BundleServices.Portable.Interfaces;
using Client.Core.Portable.Models;
using Client.DataProviders.Portable.Interfaces;

namespace Client.BundleServices.Portable.Classes
{
    /// <summary>
    /// Creates a bundle from a service.
    /// </summary>
    public sealed class ServiceBundleSourceFactory : IBundleSourceFactory
    {
        private readonly IBundleProvider _bundleProvider;
        private readonly IBundleFileProvider _bundleFileProvider;

        public ServiceBundleSourceFactory(IBundleProvider bundleProvider, IBundleFileProvider bundleFileProvider)
        {
            _bundleProvider = bundleProvider;
            _bundleFileProvider = bundleFileProvider;
        }

        /// <summary>
        /// Creates a bundle source instance.
        /// </summary>
        /// <param name="request">Bundle request</param>
        /// <returns>Bundle source</returns>
        public IBundleSource Create(BundleRequest request)
        {
            return new ServiceBundleSource(_bundleProvider, _bundleFileProvider, request.ContentItemId, request.BundleId);
        }
    }
}
