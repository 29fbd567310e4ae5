/*
 * Wraps one HttpClient to talk to the service's REST API. The public Get, Post, Put and Delete
 * helpers join a relative template onto the configured service address, then pass everything to
 * SendAsync, which builds a fresh HttpRequestMessage through CreateRequestMessage, sends it and
 * checks the status. Request parameters are read from the properties of plain objects and
 * flattened to string dictionaries, which go into the query string for GET, DELETE and HEAD or
 * into a form or JSON body for POST and PUT. With withToken set, the access token from the shared
 * app state is attached. Authorize fills that state and saves it, and a 401 reply for a signed-in
 * user leads to one sign-in from stored credentials and one resend.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Threading.Tasks;
using Client.Core.Portable.Exceptions;
using Client.Core.Portable.Exceptions.NotFound;
using Client.Core.Portable.Helpers;
using Client.Core.Portable.Interfaces;
using Client.Core.Portable.Models;
using Client.DataProviders.Portable.Interfaces;
using Client.Standalone.DataProviders.Portable.Interfaces;
using Client.Standalone.DataProviders.Portable.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Portable.Core.Exceptions;
using Portable.Core.Models;
using Portable.Localization;

namespace Client.Standalone.DataProviders.Portable.Classes
{
    public class V10RestApi : IV10RestApi, IAuthorizationProvider
    {
        private const string ClientId = "YOUR_CLIENT_ID";
        private const string ClientSecret = "YOUR_CLIENT_SECRET";
        /// <summary>
        /// Space-separated list of scopes, sent as a single form field with each password grant.
        /// </summary>
        private const string Scope = "values subscriptions tasks user_devices keyvalue user_storage profile social promo";
        private const string GrantType = "password";

        private readonly IHttpStatusCodeValidator _validator;
        private readonly IAppState _appState;
        private readonly IAppSettings _appSettings;
        private readonly HttpClient _httpClient;
        private readonly IUserCredentialsProvider _userCredentialsProvider;
        private readonly IAppEnvironment _appEnvironment;

        public V10RestApi(IAppState appState, IHttpStatusCodeValidator validator, IAppSettings appSettings, IUserCredentialsProvider userCredentialsProvider, IAppEnvironment appEnvironment)
        {
            _appState = appState;
            _appSettings = appSettings;
            _userCredentialsProvider = userCredentialsProvider;
            _appEnvironment = appEnvironment;

            _validator = validator;

            // RequestTimeout is read as seconds, once, so a later change to the setting does not
            // affect this instance.
            var timeout = TimeSpan.FromSeconds(_appSettings.RequestTimeout);
            // One client is shared by every request this instance sends, so its timeout applies to
            // all of them, the token request included.
            _httpClient = new HttpClient {Timeout = timeout};
        }

        #region Авторизация
        /// <summary>
        /// Sends a password grant to the settings' AuthUri as a form body with no token. On success
        /// it marks the user as logged in, stores the login and new token in the app state and persists it
        /// before returning. BaseException subclasses pass through unchanged, and any other failure
        /// is wrapped with ErrorCodes.AuthorizationFailed.
        /// </summary>
        public virtual async Task<AuthorizationResponse> Authorize(AuthorizationRequest request)
        {
            try
            {
                var requestParameters = new
                                            {
                                                client_id = ClientId,
                                                client_secret = ClientSecret,
                                                response_type = "token",
                                                username = request.Login,
                                                password = request.Password,
                                                scope = Scope,
                                                grant_type = GrantType 
                                            };
                // Uses the protected Post overload, so AuthUri is sent as an absolute address and
                // is not joined onto ServiceUri.
                var response = await Post<V10AuthorizationResponse>(_appSettings.AuthUri, requestParameters);

                _appState.IsUserLoggedIn = true;
                _appState.CurrentUserName = request.Login;
                _appState.AccessToken = response.AccessToken;

                // Saving here lets a later TryAuthorizeWithStoredCredentials find the user by
                // CurrentUserName.
                _appEnvironment.SaveState(_appState);

                return new AuthorizationResponse {Token = response.AccessToken, ExpirationIn = response.ExpiresIn};
            }
            catch (BaseException)
            {
                throw;
            }
            catch (Exception exc)
            {
                throw new BaseException(ErrorCodes.AuthorizationFailed, exc);
            }
        }
        public Task Authorize(string token)
        {
            throw new NotSupportedException();
        }

        public Task Logout()
        {
            throw new NotSupportedException();
        }

        public Profile Profile { get; private set; }

        public bool IsAuthorized { get; private set; }
        /// <summary>
        /// Looks up the saved credentials for the user name held in the app state and signs in with
        /// them again. A successful run replaces AccessToken in the app state. If no credentials
        /// are found, UserCredentialsNotFoundException is thrown.
        /// </summary>
        public virtual async Task TryAuthorizeWithStoredCredentials()
        {
            var credentials = _userCredentialsProvider.GetCredentials(_appState.CurrentUserName);

            if (credentials == null)
            {
                throw new UserCredentialsNotFoundException();
            }

            var authRequest = new AuthorizationRequest {Login = credentials.UserName, Password = credentials.Password};
            await Authorize(authRequest);
        }
        #endregion

        #region SendAsync

        /// <summary>
        /// Builds the address from the template, placeholder object and query object, then
        /// downloads the body as bytes. No token is added to the query, and the status does not
        /// pass through the validator.
        /// </summary>
        public virtual async Task<byte[]> GetBytes(string uriTemplate, object oUrl, object oQuery, bool withToken = false)
        {
            var url = MapUrlWithQuery(uriTemplate, oUrl, oQuery);
            return await _httpClient.GetByteArrayAsync(url);
        }

        public virtual async Task<byte[]> GetBytes(string url)
        {
            return await _httpClient.GetByteArrayAsync(url);
        }

        /// <summary>
        /// Every transport-level failure, such as a timeout or a connection error, is rethrown as
        /// HttpException, so callers see a single exception type for network errors.
        /// </summary>
        public virtual async Task<HttpResponseMessage> SendAsync(HttpRequestMessage requestMessage)
        {
            try
            {
                return await _httpClient.SendAsync(requestMessage);
            }
            catch (Exception exc)
            {
                throw new HttpException(exc);
            }
        }

        /// <summary>
        /// A 401 reply for a logged-in user causes one re-authorization and one retry, unless it
        /// comes from the token address itself, where it means the sign-in failed. The message
        /// is rebuilt because a sent HttpRequestMessage cannot be sent again, and because the
        /// rebuild reads the new token from the app state. The retried response goes back to the
        /// caller as it is, while every other first response goes through the validator.
        /// </summary>
        public virtual async Task<HttpResponseMessage> SendAsync(HttpMethod method, string url, object oRequest, bool withToken, bool isJson = false)
        {
            var requestMessage = CreateRequestMessage(method, url, oRequest, withToken, isJson);
            var responseMessage = await SendAsync(requestMessage);

            if (_appState.IsUserLoggedIn && responseMessage.StatusCode == HttpStatusCode.Unauthorized && url != _appSettings.AuthUri)
            {
                await TryAuthorizeWithStoredCredentials();
                requestMessage = CreateRequestMessage(method, url, oRequest, withToken, isJson);
                responseMessage = await SendAsync(requestMessage);
            }
            else
            {
                await _validator.CheckStatusCode(responseMessage.StatusCode);
            }
            return responseMessage;
        }
        public virtual async Task<HttpResponseMessage> SendAsync(HttpMethod method, string urlTemplate, object oUrl, object oRequest, bool withToken)
        {
            return await SendAsync(method, MapUrl(urlTemplate, oUrl), oRequest, withToken);
        }

        /// <summary>
        /// deserializingRoot, when given, names the top-level JSON property whose value is read as
        /// TResponse.
        /// </summary>
        public virtual async Task<TResponse> SendAsync<TResponse>(HttpMethod method, string url, object oRequest, bool withToken, string deserializingRoot, bool isJson = false)
        {
            var responseMessage = await SendAsync(method, url, oRequest, withToken, isJson);
            return await DeserializeResponse<TResponse>(responseMessage, deserializingRoot);
        }

        public virtual async Task<TResponse> SendAsync<TResponse>(HttpMethod method, string urlTemplate, object oUrl, object oRequest, bool withToken, string deserializingRoot, bool isJson = false)
        {
            return await SendAsync<TResponse>(method, MapUrl(urlTemplate, oUrl), oRequest, withToken, deserializingRoot, isJson);
        }

        #region Create request
        /// <summary>
        /// Parameters of GET, DELETE and HEAD go into the query string, those of POST and PUT into
        /// the body, and any other method sends none. For example, a GET with new { id = 5 } and
        /// withToken true gets id=5 and access_token=&lt;token&gt; appended after a question mark.
        /// </summary>
        public virtual HttpRequestMessage CreateRequestMessage(HttpMethod method, string url, object oRequest, bool withToken, bool isPostJson = false)
        {
            var parameters = ToDictionary(oRequest, withToken);

            if (new[] { HttpMethod.Get, HttpMethod.Delete, HttpMethod.Head }.Contains(method))
            {
                var query = ToQueryString(parameters);
                if (!string.IsNullOrEmpty(query))
                {
                    url = string.Format("{0}?{1}", url, query);
                }
            }
            
            // Requires withToken to be true, because the indexer throws KeyNotFoundException when
            // access_token is missing from the dictionary.
            if (isPostJson)
            {
                // Сервер не принимает access_token в теле запроса при передаче application/json,
                // поэтому он передаётся в адресе.
                var accessToken = parameters["access_token"];
                parameters.Remove("access_token");
                url = url + (url.Contains("?") ? "&" : "?") + "access_token=" + accessToken;
            }

            var requestMessage = new HttpRequestMessage(method, url);

            if (new[] { HttpMethod.Post, HttpMethod.Put }.Contains(method))
            {
                if (isPostJson)
                {
                    var json = JsonConvert.SerializeObject(parameters);
                    var content = new StringContent(json, EncodingHelper.DefaultEncoding, "application/json");
                    requestMessage.Content = content;
                }
                else
                {
                    // Form encoding sends each pair as key=value, and a property that is null
                    // becomes an empty value.
                    requestMessage.Content = new FormUrlEncodedContent(parameters);
                }


                // Set only on bodies that change data, so the response to the write is not taken
                // from a cache.
                requestMessage.Headers.CacheControl = CacheControlHeaderValue.Parse("no-cache");
            }
            return requestMessage;
        }
        public virtual HttpRequestMessage CreateRequestMessage(HttpMethod method, string urlTemplate, object oUrl, object oRequest, bool withToken)
        {
            var url = MapUrl(urlTemplate, oUrl);
            return CreateRequestMessage(method, url, oRequest, withToken);
        }

        /// <summary>
        /// Turns each runtime property of the object into a string through ToString, so numbers and
        /// dates follow the current culture and null values stay null. For an anonymous object, the
        /// property names become the keys, as with client_id. A null object gives an empty
        /// dictionary.
        /// </summary>
        private Dictionary<string, string> ToDictionary(object parameters)
        {
            if (parameters == null)
            {
                return new Dictionary<string, string>();
            }
            var type = parameters.GetType();

            var props = type.GetRuntimeProperties();
            var dictionary = props.ToDictionary(p => p.Name, p =>
                {
                    var propValue = p.GetValue(parameters, null);
                    return propValue == null ? null : propValue.ToString();
                });

            return dictionary;
        }

        private Dictionary<string, string> ToDictionary(object parameters, bool withToken)
        {
            var dictionary = ToDictionary(parameters);
            if (withToken)
            {
                // Add throws ArgumentException if the request object already has an access_token
                // property.
                dictionary.Add("access_token", _appState.AccessToken);
            }
            return dictionary;
        }
        #endregion
        #region Get response
        /// <summary>
        /// Reads the body as text. With a root name, the body must be a JSON object containing that
        /// property; for example, {"data":{...}} with root "data" deserializes only the inner
        /// object.
        /// </summary>
        protected virtual async Task<TResponse> DeserializeResponse<TResponse>(HttpResponseMessage responseMessage, string deserializingRoot = null)
        {
            var content = await responseMessage.Content.ReadAsStringAsync();

            if (deserializingRoot != null)
            {
                var json = JObject.Parse(content);
                return JsonConvert.DeserializeObject<TResponse>(json[deserializingRoot].ToString());
            }

            return JsonConvert.DeserializeObject<TResponse>(content);
        }
        #endregion
        #endregion

        #region Get

        /// <summary>
        /// Returns SendAsync's task directly. oQuery becomes query parameters because
        /// CreateRequestMessage places GET parameters in the address.
        /// </summary>
        public Task<TResponse> Get<TResponse>(string uriTemplate, object oUrl = null, object oQuery = null, bool withToken = false, string deserializingRoot = null)
        {
            return SendAsync<TResponse>(HttpMethod.Get, uriTemplate, oUrl, oQuery, withToken, deserializingRoot);
        }

        #endregion
        #region Post
        /// <summary>
        /// isJson is placed before withToken here, while SendAsync takes it last, so arguments must
        /// be passed in this order.
        /// </summary>
        public virtual async Task<TResponse> Post<TResponse>(string uriTemplate, object oUrl, object request, bool isJson = false, bool withToken = false, string deserializingRoot = null)
        {
            return await SendAsync<TResponse>(HttpMethod.Post, uriTemplate, oUrl, request, withToken, deserializingRoot, isJson);
        }
            
        /// <summary>
        /// Takes an absolute URL and always sends a form body.
        /// </summary>
        protected virtual async Task<TResponse> Post<TResponse>(string url, object request, bool withToken = false, string deserializingRoot = null)
        {
            return await SendAsync<TResponse>(HttpMethod.Post, url, request, withToken, deserializingRoot);
        }

        #endregion
        #region Put
        public virtual async Task<TResponse> Put<TResponse>(string uriTemplate, object oUrl, object request, bool withToken = false, string deserializingRoot = null)
        {
            return await SendAsync<TResponse>(HttpMethod.Put, uriTemplate, oUrl, request, withToken, deserializingRoot);
        }

        #endregion
        #region Delete
        /// <summary>
        /// The response body is discarded, so only a failed status check or a re-authorization
        /// failure tells the caller that something went wrong.
        /// </summary>
        public virtual async Task Delete(string uriTemplate, object oUrl = null, object oQuery = null, bool withToken = false)
        {
            await SendAsync(HttpMethod.Delete, uriTemplate, oUrl, oQuery, withToken);
        }

        #endregion


        #region Utils
        
        /// <summary>
        /// Joins ServiceUri and the template with a slash, then fills in the placeholders. For
        /// example, "users/{id}" with new { id = 7 } gives ServiceUri + "/users/7".
        /// </summary>
        protected string MapUrl(string relativeUrlTemplate, object parameters)
        {
            var url = string.Format("{0}/{1}", _appSettings.ServiceUri, relativeUrlTemplate);
            return ToUrl(url, parameters);
        }

        /// <summary>
        /// Unlike CreateRequestMessage, this never adds the access token to the query.
        /// </summary>
        protected string MapUrlWithQuery(string relativeUrlTemplate, object oUrl, object oQuery)
        {
            var url = MapUrl(relativeUrlTemplate, oUrl);
            var query = ToQueryString(ToDictionary(oQuery));
            if (!string.IsNullOrEmpty(query))
            {
                url = string.Format("{0}?{1}", url, query);
            }
            return url;
        }

        public string ToUrl(string template, object parameters)
        {
            var values = ToDictionary(parameters);
            // Each {Name} is replaced with the matching property value, inserted without escaping.
            // Placeholders with no matching property stay in the URL as they are.
            return values.Aggregate(template, (current, parameter) => current.Replace(string.Format("{{{0}}}", parameter.Key), parameter.Value ?? string.Empty));
        }
        public string ToQueryString(IDictionary<string, string> parametersDictionary)
        {
            // Keys and values are escaped with Uri.EscapeDataString, and a null value gives
            // "key=". An empty dictionary yields an empty string, which callers check before
            // adding "?".
            return string.Join("&", parametersDictionary.Select(parameter => string.Format("{0}={1}", Uri.EscapeDataString(parameter.Key), parameter.Value != null ? Uri.EscapeDataString(parameter.Value) : null)));
        }

        #endregion
    }
}
