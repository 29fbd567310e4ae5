/*
 * Fetches catalog bundle data over a REST API. Each method builds a relative path under
 * api/catalog/{catalogId}/bundles from a template and an anonymous object of values, passes it
 * through the injected IRestApi's Url, and awaits a typed Get on the result. The class keeps no
 * state beyond the IRestApi given to the constructor, so its calls need no particular order.
 */
using System.Collections.Generic;
using Portable.Core.Models;
using System.Threading.Tasks;
using Client.DataProviders.Portable.Interfaces;

namespace Client.DataProviders.Portable.Classes.RestApi
{
    public class RestApiBundleProvider : IBundleProvider
    {
        private readonly IRestApi _restApi;

        public RestApiBundleProvider(IRestApi restApi)
        {
            _restApi = restApi;
        }

        public async Task<byte[]> GetInfo(string catalogId, string bundleId)
        {
            // Typed as byte[] rather than as a model, unlike the other calls here.
            return await _restApi.Get<byte[]>(_restApi.Url("api/catalog/{catalogId}/bundles/{bundleId}/info", new{ catalogId= catalogId, bundleId = bundleId}));
        }

        public async Task<List<BundleVersionInfo>> Get(string catalogId)
        {
            return await _restApi.Get<List<BundleVersionInfo>>(_restApi.Url("api/catalog/{catalogId}/bundles", new { catalogId = catalogId }));
        }

        public async Task<BundleVersionInfo> Get(string catalogId, string bundleId)
        {
            return await _restApi.Get<BundleVersionInfo>(_restApi.Url("api/catalog/{catalogId}/bundles/{bundleId}", new{ catalogId= catalogId, bundleId = bundleId}));
        }

        public async Task<BundleVersionInfo> GetLatest(string catalogId)
        {
            return await _restApi.Get<BundleVersionInfo>(_restApi.Url("api/catalog/{catalogId}/bundles/latest", new { catalogId = catalogId }));
        }

        public async Task<BundleVersionSignature> GetSignature(string catalogId, string bundleId, string deviceSerialNumber)
        {
            // The property names in each anonymous object match the braced names in its template;
            // renaming only one side would break that pairing.
            return await _restApi.Get<BundleVersionSignature>(_restApi.Url("api/catalog/{catalogId}/bundles/{bundleId}/signatures/{deviceSerialNumber}", new{ catalogId= catalogId, bundleId = bundleId, deviceSerialNumber=deviceSerialNumber}));
        }

        public async Task<IList<BundleVersionSignature>> GetSignatures(string catalogId, string bundleId)
        {
            // Fetched as a List and handed back through the IList return type.
            return await _restApi.Get<List<BundleVersionSignature>>(_restApi.Url("api/catalog/{catalogId}/bundles/{bundleId}/signatures", new{ catalogId= catalogId, bundleId = bundleId}));
        }
    }
}
