/*
 * Reads subscriptions and their software keys through an injected IRestApi, with every method
 * sending a single awaited GET under api/subscriptions. Key paths nest beneath a subscription id
 * and key data sits one segment deeper, so each single-key call needs both the subscription id and
 * the key id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Client.DataProviders.Portable.Interfaces;
using Portable.Core.Models;

namespace Client.DataProviders.Portable.Classes.RestApi
{
    public class RestApiSubscriptionProvider : ISubscriptionProvider
    {
        private readonly IRestApi _restApi;

        public RestApiSubscriptionProvider(IRestApi restApi)
        {
            _restApi = restApi;
        }

        public async Task<List<Subscription>> Get()
        {
            return await _restApi.Get<List<Subscription>>("api/subscriptions");
        }

        public async Task<Subscription> Get(string subscriptionId)
        {
            return await _restApi.Get<Subscription>(_restApi.Url("api/subscriptions/{subscriptionId}", new { subscriptionId }));
        }

        public async Task<IEnumerable<SoftwareKeyInfo>> GetSoftwareKeys(string subscriptionId)
        {
            // The return type is IEnumerable, but the response is deserialized as
            // List<SoftwareKeyInfo>, so callers get that list behind the wider interface.
            return await _restApi.Get<List<SoftwareKeyInfo>>(_restApi.Url("api/subscriptions/{subscriptionId}/softwarekeys", new {subscriptionId}));
        }

        public async Task<SoftwareKeyInfo> GetSoftwareKey(string subscriptionId, string keyId)
        {
            // Both ids go in one anonymous object whose member names match the two placeholders in
            // the template.
            var url = _restApi.Url("api/subscriptions/{subscriptionId}/softwarekeys/{keyId}", new {subscriptionId, keyId});
            return await _restApi.Get<SoftwareKeyInfo>(url);
        }

        public async Task<SoftwareKeyData> GetSoftwareKeyData(string subscriptionId, string keyId)
        {
            // Adding /data to the key path requests SoftwareKeyData rather than the
            // SoftwareKeyInfo that GetSoftwareKey returns for the same key.
            var url = _restApi.Url("api/subscriptions/{subscriptionId}/softwarekeys/{keyId}/data", new {subscriptionId, keyId});
            return await _restApi.Get<SoftwareKeyData>(url);
        }
    }
}
