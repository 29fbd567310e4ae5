/*
 * Reads bundle contents from a REST catalog API: it lists a bundle's file paths and fetches one
 * file's data or info as bytes. Each method passes a route template to _restApi.Url along with an
 * anonymous object whose property names match the braced placeholders. It then sends the resulting
 * URL as a GET through the same IRestApi.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Client.DataProviders.Portable.Interfaces;

namespace Client.DataProviders.Portable.Classes.RestApi
{
    public class RestApiBundleFileProvider : IBundleFileProvider
    {
        private IRestApi _restApi;

        public RestApiBundleFileProvider(IRestApi restApi)
        {
            _restApi = restApi;
        }
        public async Task<List<string>> GetFiles(string catalogId, string bundleId)
        {
            // The list comes back typed as List<string>, one entry per file path in the bundle.
            return await _restApi.Get<List<string>>(_restApi.Url(
                "api/catalog/{catalogId}/bundles/{bundleId}/files",
                new
                {
                    catalogId,
                    bundleId
                }));
        }

        public async Task<byte[]> GetFileData(string catalogId, string bundleId, string pathToFile)
        {
            return await _restApi.GetBytes(_restApi.Url(
                "api/catalog/{catalogId}/bundles/{bundleId}/file_data/{pathToFile}",
                new
                {
                    catalogId,
                    bundleId,
                    pathToFile
                }));
        }

        /// <summary>
        /// The file info is returned as raw bytes, just like the file data, so decoding it is left
        /// to the caller.
        /// </summary>
        public async Task<byte[]> GetFileInfo(string catalogId, string bundleId, string pathToFile)
        {
            return await _restApi.GetBytes(_restApi.Url(
                "api/catalog/{catalogId}/bundles/{bundleId}/file_info/{pathToFile}",
                new
                {
                    catalogId,
                    bundleId,
                    pathToFile
                }));
        }
    }
}
