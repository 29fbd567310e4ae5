/*
 * Declares the REST client the providers call. The callers pass anonymous objects whose property
 * names match template placeholders such as {subscriptionId}. deserializingRoot names the element,
 * such as "subscriptions" or "key", under which the result is expected.
 */
using System.Threading.Tasks;
using Client.DataProviders.Portable.Interfaces;

namespace Client.Standalone.DataProviders.Portable.Interfaces
{
    public interface IV10RestApi : IAuthorizationProvider
    {
        Task<byte[]> GetBytes(string uriTemplate, object oUrl, object oQuery, bool withToken = false);

        Task<byte[]> GetBytes(string uri);

        Task<TResponse> Get<TResponse>(string uriTemplate, object oUrl = null, object oQuery = null, bool withToken = false, string deserializingRoot = null);

        /// <summary>
        /// Only Post has isJson, and the key activation call passes false.
        /// </summary>
        Task<TResponse> Post<TResponse>(string uriTemplate, object oUrl, object request, bool isJson = false, bool withToken = false, string deserializingRoot = null);

        Task<TResponse> Put<TResponse>(string uriTemplate, object oUrl = null, object request = null, bool withToken = false, string deserializingRoot = null);

        Task Delete(string uriTemplate, object oUrl = null, object oQuery = null, bool withToken = false);
    }
}
