/*
 * Reads one bundle from a remote service, identified by a content item id and a bundle id fixed at
 * construction. File data, bundle info and per-file info each come from the matching provider call
 * and are wrapped in a Stream by StreamConverter. The file list is returned as received.
 * ReadProperties is not supported.
 */
using Client.BundleServices.Portable.Interfaces;
using Client.Core.Portable.Helpers;
using Client.DataProviders.Portable.Interfaces;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Client.BundleServices.Portable.Classes
{
    public class ServiceBundleSource : IBundleSource
    {
        private readonly IBundleFileProvider _bundleFileProvider;
        private readonly IBundleProvider _bundleProvider;

        /// <summary>
        /// Note the argument order: contentItemId comes before bundleId, and both are passed to
        /// every provider call.
        /// </summary>
        public ServiceBundleSource(IBundleProvider bundleProvider, IBundleFileProvider bundleFileProvider, string contentItemId,
            string bundleId)
        {
            _bundleProvider = bundleProvider;
            _bundleFileProvider = bundleFileProvider;
            BundleId = bundleId;
            ContentItemId = contentItemId;
        }

        public string ContentItemId { get; private set; }

        public string BundleId { get; private set; }

        /// <summary>
        /// The path is passed unchanged to the provider as the file key inside this content item
        /// and bundle.
        /// </summary>
        public async Task<Stream> ReadFile(string path)
        {
            var data = await _bundleFileProvider.GetFileData(ContentItemId, BundleId, path);
            return StreamConverter.ToStream(data);
        }

        public async Task<IEnumerable<string>> GetFileNames()
        {
            return await _bundleFileProvider.GetFiles(ContentItemId, BundleId);
        }

        public async Task<Stream> ReadInfo()
        {
            var data = await _bundleProvider.GetInfo(ContentItemId, BundleId);
            return StreamConverter.ToStream(data);
        }

        public async Task<Stream> ReadFileProperties(string filePath)
        {
            var data = await _bundleFileProvider.GetFileInfo(ContentItemId, BundleId, filePath);
            return StreamConverter.ToStream(data);
        }

        /// <summary>
        /// Throws NotSupportedException on every call, so code that reads bundle properties must
        /// not reach this method for a service source.
        /// </summary>
        public Task<Stream> ReadProperties()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Nothing to release, because the providers are injected rather than created here.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
