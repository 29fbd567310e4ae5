/*
 * Obtains a software key for a subscription with two token-bearing REST calls. It lists the
 * subscription's activation keys, takes the first with a positive Count, then posts that key with
 * a Base64 hash of the device data to the activate endpoint. Null comes back when no key has a
 * positive count or when activation yields nothing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Client.Core.Portable.Interfaces;
using Client.Standalone.DataProviders.Portable.Interfaces;
using Client.Standalone.DataProviders.Portable.Models;

namespace Client.Standalone.DataProviders.Portable.Classes
{
    public class V10RestApiSoftwareKeyProvider : IV10RestApiSoftwareKeyProvider
    {
        private readonly IDeviceInfoProvider _deviceInfoProvider;
        private readonly IV10RestApi _restApi;

        public V10RestApiSoftwareKeyProvider(IV10RestApi restApi, IDeviceInfoProvider deviceInfoProvider)
        {
            _restApi = restApi;
            _deviceInfoProvider = deviceInfoProvider;
        }

        public async Task<V10SoftwareKey> Get(string subscriptionId)
        {
            var deviceData = _deviceInfoProvider.GetData();
            // The device bytes travel as Base64 text, so bytes 1, 2, 3 become "AQID".
            var deviceHash = System.Convert.ToBase64String(deviceData);

            var response = await _restApi.Get<List<V10ActivationKey>>(
                "1.0/subscriptions/{subscriptionId}/software_licenses.json",
                new { subscriptionId },
                withToken: true,
                deserializingRoot: "activation_keys");

            // Keys with Count zero are skipped, and the server's list order decides which key is
            // activated.
            var key = response.FirstOrDefault(ak => ak.Count > 0);
            if (key == null)
                return null;

            var softwareKey = await _restApi.Post<V10SoftwareKey>("1.0/subscriptions/{subscriptionId}/software_licenses/activate.json",
                new { subscriptionId },
                new { activation_key = key.Value, device_hash = deviceHash },
                isJson: false,
                withToken: true,
                deserializingRoot: "key");

            // The result is a new instance carrying only Id and Data.
            return softwareKey != null
                ? new V10SoftwareKey { Id = softwareKey.Id, Data = softwareKey.Data }
                : null;
        }
    }
}
