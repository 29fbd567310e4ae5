/*
 * Completes bundle URIs. For a local or service bundle URI whose parsed request names no file, it
 * opens the bundle and appends the bundle's start file, then moves local URIs to the azbundle
 * scheme. URIs matching neither pattern are returned unchanged.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Client.BundleServices.Portable.Helpers;
using Client.BundleServices.Portable.Interfaces;
using Client.Core.Portable.Interfaces;
using Client.Core.Portable.Models;

namespace Client.BundleServices.Portable.Classes
{
    /// <summary>
    /// Represents a Bundle URI handler.
    /// </summary>
    public class UriHandler : IUriHandler
    {
        private readonly IBundleManager _bundleManager;
        private readonly IBundleRequestConverter _bundleRequestConverter;

        public UriHandler(IBundleManager bundleManager, IBundleRequestConverter bundleRequestConverter)
        {
            _bundleManager = bundleManager;
            _bundleRequestConverter = bundleRequestConverter;
        }

        /// <summary>
        /// Handles a URI and adds missing data from the bundle, and/or it translates Bundle URI to an azbundle one.
        /// </summary>
        /// <param name="uri">URI to process</param>
        /// <returns>Processed URI</returns>
        public async Task<string> Handle(string uri)
        {
            bool isLocalBundleUri = BundleUriHelper.IsLocalBundleUri(uri);
            bool isServiceBundleUri = BundleUriHelper.IsServiceBundleUri(uri);

            // Both flags come from the incoming URI before any path is appended, so the scheme
            // rewrite below follows the input's form.
            if (isLocalBundleUri || isServiceBundleUri)
            {
                BundleRequest request = _bundleRequestConverter.Convert(uri);

                string path = request.FilePath;
                if (string.IsNullOrEmpty(path))
                {
                    var bundle = await _bundleManager.Open(request);

                    path = await bundle.GetStartFileName();
                    // Trimming both sides joins them with exactly one slash, e.g. "a/" and
                    // "/index.html" give "a/index.html".
                    uri = uri.TrimEnd('/') + "/" + path.TrimStart('/');
                }

                if (isLocalBundleUri)
                {
                    // Keeps everything from the first colon on, so only the scheme is replaced.
                    uri = "azbundle" + uri.Substring(uri.IndexOf(':'));
                }
            }

            return uri;
        }
    }
}
