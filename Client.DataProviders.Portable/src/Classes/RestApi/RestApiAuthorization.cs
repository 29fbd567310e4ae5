/*
 * Posts credentials to auth/token and, when a token comes back, sets it as the X-Access-Token
 * default header of the shared HttpClient, replacing any earlier value. Login state is read
 * straight from that header rather than from a loaded profile. Logging in with a raw token and
 * logging out both throw NotSupportedException.
 */
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Client.DataProviders.Portable.Interfaces;
using Portable.Core.Models;

namespace Client.DataProviders.Portable.Classes.RestApi
{
    public class RestApiAuthorization : IAuthorizationProvider
    {
        private const string XAccessToken = "X-Access-Token";

        private readonly IRestApi _restApi;

        public RestApiAuthorization(IRestApi restApi)
        {
            _restApi = restApi;
        }

        public async Task<AuthorizationResponse> Authorize(AuthorizationRequest request)
        {
            var response = await _restApi.Post<AuthorizationResponse>("auth/token", request);
            var token = response.Token;

            if (!string.IsNullOrEmpty(token))
            {
                // Remove returns false when the header is absent, so no Contains check is needed
                // before replacing it.
                _restApi.HttpClient.DefaultRequestHeaders.Remove(XAccessToken);
                _restApi.HttpClient.DefaultRequestHeaders.Add(XAccessToken, token);
            }
            return response;
        }

        public Task Authorize(string token)
        {
            throw new System.NotSupportedException();
        }

        public Task Logout()
        {
            throw new System.NotSupportedException();
        }

        public Profile Profile { get; private set; }

        public bool IsAuthorized => _restApi.HttpClient.DefaultRequestHeaders.Contains(XAccessToken);
    }
}
