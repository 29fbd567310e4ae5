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
    /// Represents a content provider for bundles using their Bundle URI.
    /// </summary>
    public class BundleContentProvider : IBundleContentReader, IBundleTitleProvider
    {
        private readonly IBundleRequestConverter _bundleRequestConverter;
        private readonly IBundleManager _bundleManager;

        public BundleContentProvider(IBundleRequestConverter bundleRequestConverter, IBundleManager bundleManager)
        {
            _bundleRequestConverter = bundleRequestConverter;
            _bundleManager = bundleManager;
        }

        /// <summary>
        /// Reads the title from a bundle.
        /// </summary>
        /// <param name="uri">Bundle URI</param>
        /// <returns>Title of the bundle</returns>
        public async Task<string> GetTitle(string uri)
        {
            BundleRequest request = _bundleRequestConverter.Convert(uri);
            var bundle = await _bundleManager.Open(request);

            return await bundle.GetFileTitle(request.FilePath);
        }

        /// <summary>
        /// Reads the content from a bundle.
        /// </summary>
        /// <param name="uri">Bundle URI</param>
        /// <returns>Content of a bundle</returns>
        public async Task<Stream> ReadContent(string uri)
        {
            BundleRequest request = _bundleRequestConverter.Convert(uri);
            var bundle = await _bundleManager.Open(request);

            return await bundle.ReadFile(request.FilePath);
        }

        /// <summary>
        /// Gets the length of the file, based on the file URI.
        /// </summary>
        /// <param name="uri">File URI</param>
        /// <returns>Length of the file</returns>
        public async Task<int> ReadContentSize(string uri)
        {
            BundleRequest request = _bundleRequestConverter.Convert(uri);
            var bundle = await _bundleManager.Open(request);

            return await bundle.GetFileSize(request.FilePath);
        }
    }
}
