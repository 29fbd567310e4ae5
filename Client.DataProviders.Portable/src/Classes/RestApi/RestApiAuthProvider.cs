/*
 * Logs in to a REST API, either by posting credentials to auth/token or by taking an existing
 * token. The token goes into the shared HttpClient's X-Access-Token default header, so later
 * requests through that client carry it. The current user is then loaded from api/profiles/me.
 * Profile stands for the login state: IsAuthorized is true only once that profile request has
 * succeeded, and Logout clears both the header and the profile.
 */
using System;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Client.DataProviders.Portable.Interfaces;
using Portable.Core.Models;

namespace Client.DataProviders.Portable.Classes.RestApi
{
    public class RestApiAuthProvider : IAuthorizationProvider
    {
        private readonly IRestApi _restApi;

        public RestApiAuthProvider(IRestApi restApi)
        {
            _restApi = restApi;
        }

        public async Task<AuthorizationResponse> Authorize(AuthorizationRequest request)
        {
            var response = await _restApi.Post<AuthorizationResponse>("auth/token", request);
            var token = response.Token;

            // An empty token means no access was granted, so the response is returned with the
            // header and Profile left as they were.
            if (string.IsNullOrEmpty(token))
            {
                return response;
            }

            // Add appends a value to an existing custom header instead of replacing it, so the old
            // token is removed first to keep a single token.
            if (_restApi.HttpClient.DefaultRequestHeaders.Contains("X-Access-Token"))
            {
                _restApi.HttpClient.DefaultRequestHeaders.Remove("X-Access-Token");
            }

            _restApi.HttpClient.DefaultRequestHeaders.Add("X-Access-Token", token);
            Profile = await _restApi.Get<Profile>("api/profiles/me");
            return response;
        }

        public async Task Authorize(string token)
        { 
            if (_restApi.HttpClient.DefaultRequestHeaders.Contains("X-Access-Token"))
            {
                _restApi.HttpClient.DefaultRequestHeaders.Remove("X-Access-Token");
            }

            // If the profile request fails, the header and Profile are both cleared before
            // rethrowing, so a rejected token leaves the client logged out.
            try
            {
                _restApi.HttpClient.DefaultRequestHeaders.Add("X-Access-Token", token);
                Profile = await _restApi.Get<Profile>("api/profiles/me");
            }
            catch (Exception)
            {
                if (_restApi.HttpClient.DefaultRequestHeaders.Contains("X-Access-Token"))
                {
                    _restApi.HttpClient.DefaultRequestHeaders.Remove("X-Access-Token");
                }
                Profile = null;
                throw;
            }
        }

        public Task Logout()
        {
            return Task.Factory.StartNew(() =>
            {
                // Remove returns false when the header is absent, so logging out twice is
                // harmless.
                _restApi.HttpClient.DefaultRequestHeaders.Remove("X-Access-Token");
                Profile = null;
            });
        }

        public Profile Profile { get; private set; }

        public bool IsAuthorized => Profile != null;
    }
}
