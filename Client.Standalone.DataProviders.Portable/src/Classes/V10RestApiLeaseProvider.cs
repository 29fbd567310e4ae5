/*
 * Lease operations for a subscription go through an injected V10 REST client, one "1.0" endpoint
 * per operation, and each V10 response model is copied field by field into the shared lease
 * models. The client is the only state and every call shares it; the provider itself keeps no
 * cache. Looking up a single lease reuses the list call and filters it locally. The availability
 * toggle is not supported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Client.DataProviders.Portable.Interfaces;
using Client.Standalone.DataProviders.Portable.Interfaces;
using Client.Standalone.DataProviders.Portable.Models;
using Newtonsoft.Json;
using Portable.Core.Models;
using Client.Core.Portable.Exceptions;


namespace Client.Standalone.DataProviders.Portable.Classes
{
    public class V10RestApiLeaseProvider : ILeaseProvider
    {
        /// <summary>
        /// Set once in the constructor; every request below goes through it.
        /// </summary>
        readonly IV10RestApi _restApi;
        public V10RestApiLeaseProvider(IV10RestApi restApi)
        {
            _restApi = restApi;
        }

        public async Task<string> GetLeaseTicket(string subscriptionId, string leaseId)
        {
            // The anonymous object's property names match the braced placeholders in the path. A
            // response without a "ticket" key is reported as HttpNotFoundException rather than
            // returned as null.
            var response = await _restApi.Get<Dictionary<string, string>>("1.0/subscriptions/{subscriptionId}/leases/{leaseId}/ticket.json", new
            {
                subscriptionId,
                leaseId
            }, null, true).ConfigureAwait(false);
            if (response.ContainsKey("ticket"))
                return response["ticket"]; 
            throw new HttpNotFoundException();
        }

        public async Task<string> GetDeviceTicket(string deviceSn)
        {
            // Same pattern as the lease ticket, keyed by the device serial instead of subscription
            // and lease.
            var response = await _restApi.Get<Dictionary<string, string>>("1.0/user_devices/{deviceSn}/ticket.json", new
            {
                deviceSn
            }, null, true).ConfigureAwait(false);
            if (response.ContainsKey("ticket"))
                return response["ticket"];
            throw new HttpNotFoundException();
        }

        public async Task<List<Lease>> Get(string subscriptionId)
        {
            var response = await _restApi.Get<List<V10Lease>>("1.0/subscriptions/{subscriptionId}/leases/list.json",
                new { subscriptionId }, deserializingRoot: "leases").ConfigureAwait(false);

            // The V10 DeviceSn becomes KeySn; the other fields are copied unchanged.
            return response
                .Select(l => new Lease
                {
                    Id = l.Id,
                    CatalogId = l.CatalogId,
                    KeySn = l.DeviceSn,
                    BeginDate = l.BeginDate,
                    Period = l.Period
                }).ToList();
        }

        public async Task<Lease> Get(string subscriptionId, string leaseId)
        {
            // Fetches the whole subscription list, then matches Id with ordinal, case-sensitive
            // string equality. If several leases share the id, the first wins; if none matches,
            // the default Lease is returned instead of an exception.
            var response = await Get(subscriptionId).ConfigureAwait(false);
            var lease = response.FirstOrDefault(l => l.Id == leaseId);
            return lease;
        }

        public async Task<LeaseLicense> GetLicense(string subscriptionId, string leaseId)
        {
            var license = await _restApi.Get<V10License>("1.0/subscriptions/{subscriptionId}/leases/{leaseId}/license.json", new
            {
                subscriptionId,
                leaseId
            }).ConfigureAwait(false);
            return new LeaseLicense
            {
                DeviceSn = license.DeviceSn,
                BeginDate = license.BeginDate,
                Period = license.Period,
                Data = license.Data,
                Type = license.Type
            };
        }

        public async Task<LeaseBindInfo> Bind(string subscriptionId, string leaseId, string keySn)
        {
            // The ids fill the path, while the key serial is sent in the body as deviceSn.
            var result = await _restApi.Post<V10DeviceBindResult>("1.0/subscriptions/{subscriptionId}/leases/{leaseId}/bind.json", new
            {
                subscriptionId,
                leaseId
            }, new
            {
                deviceSn = keySn
            }, false).ConfigureAwait(false);
            return new LeaseBindInfo
            {
                DeviceSerialNumber = result.DeviceSN
            };
        }

        public async Task<string> Unbind(string subscriptionId, string leaseId)
        {
			var result = await _restApi.Post<Dictionary<string,string>>("1.0/subscriptions/{subscriptionId}/leases/{leaseId}/return.json", new
            {
                subscriptionId,
                leaseId
            }, new
            {
                succeed = "true"
            }, false).ConfigureAwait(false);
			// The indexer throws KeyNotFoundException if "lease_id" is absent, unlike the ticket
			// calls, which map a missing key to HttpNotFoundException.
			return result["lease_id"];
        }

        public Task<Lease> SetLeaseAvailable(string subscriptionId, string leaseId, bool state)
        {
            // Because the method is not async, this throws at the call itself rather than
            // returning a faulted task.
            throw new NotSupportedException();
        }
    }
}
