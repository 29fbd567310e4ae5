/*
 * Implements the lease provider contract by turning each lease operation into a call on the
 * injected IRestApi: reads use Get, the offline-availability toggle uses Patch, and bind and
 * unbind use Post. Each route is built by passing a template with braced placeholders to
 * _restApi.Url, together with an anonymous object whose property names match those placeholders.
 * The resulting address goes to the verb method, which returns the typed result. Apart from the
 * injected client, no state is kept between calls.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Client.DataProviders.Portable.Interfaces;
using Portable.Core.Models;

namespace Client.DataProviders.Portable.Classes.RestApi
{
    public class RestApiLeaseProvider : ILeaseProvider
    {
        /// <summary>
        /// This is the only shared state, and every method sends its request through it. The
        /// constructor stores it without a null check, so a null client fails at the first call.
        /// </summary>
        private readonly IRestApi _restApi;     

        public RestApiLeaseProvider(IRestApi restApi)
        {
            _restApi = restApi;
        }

        #region Implementation of ILeaseProvider

        /// <summary>
        /// Returns every lease under one subscription. The single-lease overload below differs only
        /// by adding leaseId to the route.
        /// </summary>
        public async Task<List<Lease>> Get(string subscriptionId)
        {
            return await _restApi.Get<List<Lease>>(
                    _restApi.Url("api/subscriptions/{subscriptionId}/leases",
                    new
                    {
                        subscriptionId
                    }));
        }

        public Task<string> GetLeaseTicket(string subscriptionId, string leaseId)
        {
            throw new System.NotImplementedException();
        }

        public Task<string> GetDeviceTicket(string deviceSn)
        {
            throw new System.NotImplementedException();
        }

        public async Task<Lease> Get(string subscriptionId, string leaseId)
        {
            return await _restApi.Get<Lease>(
                _restApi.Url("api/subscriptions/{subscriptionId}/leases/{leaseId}",
                new
                {
                    subscriptionId,
                    leaseId
                }));
        }

        /// <summary>
        /// Sends only the offline-availability flag as a partial update, on the same route the
        /// single-lease Get reads, and returns the lease from the reply.
        /// </summary>
        public async Task<Lease> SetLeaseAvailable(string subscriptionId, string leaseId, bool state)
        {
            var request = new LeaseAvailableRequest { AvaialableOffline = state };
            return await _restApi.Patch<Lease>(
                _restApi.Url("api/subscriptions/{subscriptionId}/leases/{leaseId}",
                    new
                    {
                        subscriptionId,
                        leaseId
                    }),
                    request);
        }


        /// <summary>
        /// Reads the license sub-resource of a single lease.
        /// </summary>
        public async Task<LeaseLicense> GetLicense(string subscriptionId, string leaseId)
        {
            return await _restApi.Get<LeaseLicense>(
                _restApi.Url("api/subscriptions/{subscriptionId}/leases/{leaseId}/license",
                    new
                    {
                        subscriptionId,
                        leaseId
                    }));
        }


        /// <summary>
        /// The key serial number travels in the request body as a LeaseBindInfo, and the reply is
        /// read back as the same type.
        /// </summary>
        public async Task<LeaseBindInfo> Bind(string subscriptionId, string leaseId, string keySn)
        {
            var request = new LeaseBindInfo
            {
                DeviceSerialNumber = keySn
            };

            return await _restApi.Post<LeaseBindInfo>(
                _restApi.Url("api/subscriptions/{subscriptionId}/leases/{leaseId}/bind",
                    new
                    {
                        subscriptionId,
                        leaseId
                    }),
                request);
        }
        
        public async Task<string> Unbind(string subscriptionId, string leaseId)
        {
            // The route alone names the lease to unbind, and the body is an empty anonymous
            // object.
            var request = new 
            {   
            };

            // Unlike the other calls, the reply is read as a plain string rather than a model.
            return await _restApi.Post<string>(
                _restApi.Url("api/subscriptions/{subscriptionId}/leases/{leaseId}/unbind",
                    new
                    {
                        subscriptionId,
                        leaseId
                    }),
                request);
        }        
        #endregion
    }
}
