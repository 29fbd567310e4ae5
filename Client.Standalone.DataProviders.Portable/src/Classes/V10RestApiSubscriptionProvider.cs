/*
 * Supplies subscriptions from the REST list endpoint, mapping each item's Id, Provider and IsMyOwn
 * into a Subscription, with Provider stored as Name. Any failure of the list call or the mapping
 * is rethrown as the error ErrorHelper.Convert builds for the subscription-filling code. The
 * single-subscription lookup reuses the full list, so each lookup makes one list request. The
 * software key members throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Client.Core.Portable.Helpers;
using Client.DataProviders.Portable.Interfaces;
using Client.Standalone.DataProviders.Portable.Interfaces;
using Client.Standalone.DataProviders.Portable.Models;
using Portable.Core.Models;
using Portable.Localization;

namespace Client.Standalone.DataProviders.Portable.Classes
{
    public class V10RestApiSubscriptionProvider : ISubscriptionProvider
    {
        private readonly IV10RestApi _restApi;

        public V10RestApiSubscriptionProvider(IV10RestApi restApi)
        {
            _restApi = restApi;
        }

        public async Task<List<Subscription>> Get()
        {
            try
            {
                var listResponse =
                    await _restApi.Get<List<V10Subscription>>("1.0/subscriptions/list.json", withToken: true, deserializingRoot: "subscriptions");

                // ToList runs the mapping inside the try, so mapping failures are converted too.
                return listResponse
                    .Select(s => new Subscription
                    {
                        Id = s.Id,
                        Name = s.Provider,
                        IsMyOwn = s.IsMyOwn
                    })
                    .ToList();
            }
            catch (Exception ex)
            {
                throw ErrorHelper.Convert(ErrorCodes.CollectionFillingFailedFromServerGetSubscriptions, ex);
            }
        }

        public async Task<Subscription> Get(string subscriptionId)
        {
            var list = await Get();
            // String == compares ordinally and case-sensitively. When no id matches, the result is
            // null.
            var subscription = list.FirstOrDefault(s => s.Id == subscriptionId);
            return subscription;
        }

        public Task<IEnumerable<SoftwareKeyInfo>> GetSoftwareKeys(string subscriptionId)
        {
            throw new NotSupportedException();
        }

        public Task<SoftwareKeyInfo> GetSoftwareKey(string subscriptionId, string keyId)
        {
            throw new NotSupportedException();
        }

        public Task<SoftwareKeyData> GetSoftwareKeyData(string subscriptionId, string keyId)
        {
            throw new NotSupportedException();
        }
    }
}
