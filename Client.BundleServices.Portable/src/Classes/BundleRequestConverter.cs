/*
 * Turns a bundle URI string into a BundleRequest in two steps. BundleUriHelper parses the string,
 * then the injected request handler completes the request before it is returned.
 */
using Client.BundleServices.Portable.Helpers;
using Client.BundleServices.Portable.Interfaces;
using Client.Core.Portable.Models;

namespace Client.BundleServices.Portable.Classes
{
    public class BundleRequestConverter : IBundleRequestConverter
    {
        private readonly IBundleRequestHandler _bundleRequestHandler;

        public BundleRequestConverter(IBundleRequestHandler bundleRequestHandler)
        {
            _bundleRequestHandler = bundleRequestHandler;
        }

        public BundleRequest Convert(string uri)
        {
            var request = BundleUriHelper.ToBundleRequest(uri);
            return _bundleRequestHandler.Handle(request);
        }
    }
}
