/*
 * Sends JSON requests over an HttpClient to a service whose root comes from the app settings. Each
 * verb method builds its URL with MapUrl and passes the send to one of two Execute overloads, one
 * with a request body and one without. Execute awaits the injected validator on the status code,
 * then reads the body and deserializes it to the requested type. HttpRequestException is rethrown
 * as RequestException. Url fills {Name} placeholders in a path template from an object's
 * properties.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Client.Core.Portable.Exceptions;
using Client.Core.Portable.Interfaces;
using Client.DataProviders.Portable.Interfaces;
using Newtonsoft.Json;
using Portable.Localization;

namespace Client.DataProviders.Portable.Classes.RestApi
{
    public class RestApi : IRestApi
    {
        private readonly IHttpStatusCodeValidator _validator;

        /// <summary>
        /// Creates its own HttpClient; the three-argument overload lets a caller supply one
        /// instead.
        /// </summary>
        public RestApi(IAppSettings appSettings, IHttpStatusCodeValidator validator)
            : this(appSettings, validator, new HttpClient())
        {
        }

        public RestApi(IAppSettings appSettings, IHttpStatusCodeValidator validator, HttpClient httpClient)
        {
            ServiceUrl = appSettings.ServiceUri;
            HttpClient = httpClient;
            _validator = validator;
        }

        /// <summary>
        /// Absolute URLs pass through unchanged; otherwise the text is joined to ServiceUrl with
        /// one slash, so ServiceUrl "S" and "items/5" give "S/items/5", and no existing slashes are
        /// trimmed.
        /// </summary>
        protected virtual string MapUrl(string relativeUrl)
        {
            if (Uri.IsWellFormedUriString(relativeUrl, UriKind.Absolute))
            {
                return relativeUrl;
            }

            return string.Format("{0}/{1}", ServiceUrl, relativeUrl);
        }

        /// <summary>
        /// The validator is not consulted here; GetByteArrayAsync throws HttpRequestException for a
        /// non-success status, and that is wrapped like the other errors.
        /// </summary>
        public virtual async Task<byte[]> GetBytes(string relativeUrl)
        {
            try
            {
                return await HttpClient.GetByteArrayAsync(MapUrl(relativeUrl));
            }
            catch (HttpRequestException exception)
            {
                throw new RequestException(ErrorCodes.HttpError, exception);
            }
        }

        public virtual async Task<TResponse> Get<TResponse>(string relativeUrl)
        {
            return await Execute<TResponse>(relativeUrl, HttpClient.GetAsync);
        }

        public virtual async Task<TResponse> Post<TResponse>(string relativeUrl, object request)
        {
            return await Execute<TResponse>(relativeUrl, HttpClient.PostAsync, request);
        }

        public virtual async Task<TResponse> Put<TResponse>(string relativeUrl, object request)
        {
            return await Execute<TResponse>(relativeUrl, HttpClient.PutAsync, request);
        }

        public virtual async Task<TResponse> Patch<TResponse>(string relativeUrl, object request)
        {
            return await Execute<TResponse>(relativeUrl, HttpClient.PatchAsync, request);
        }

        public virtual async Task Delete(string relativeUrl)
        {
            // Uses the body-less Execute with object as the response type and discards the result.
            await Execute<object>(relativeUrl, HttpClient.DeleteAsync);
        }

        protected virtual async Task<TResponse> Execute<TResponse>(string relativeUrl,
            Func<string, HttpContent, Task<HttpResponseMessage>> executeAction, object request)
        {
            try
            {
                // A null request is still serialized, as the JSON text null, and sent as the body.
                var json = JsonConvert.SerializeObject(request);
                var content = new StringContent(json, Encoding.UTF8, "application/json");
                var response = await executeAction(MapUrl(relativeUrl), content);
                // Awaited before the body is read, so the validator sees every status before any
                // deserialization.
                await _validator.CheckStatusCode(response.StatusCode);
                var responseBody = await response.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<TResponse>(responseBody);
            }
            catch (HttpRequestException exception)
            {
                throw new RequestException(ErrorCodes.HttpError, exception);
            }
        }

        protected virtual async Task<TResponse> Execute<TResponse>(string relativeUrl, 
            Func<string, Task<HttpResponseMessage>> executeAction)
        {
            try
            {
                var response = await executeAction(MapUrl(relativeUrl));
                await _validator.CheckStatusCode(response.StatusCode);
                var responseBody = await response.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<TResponse>(responseBody);
            }
            catch (HttpRequestException exception)
            {
                throw new RequestException(ErrorCodes.HttpError, exception);
            }
        }

        /// <summary>
        /// Every runtime property of parameters replaces its {Name} placeholder, matched
        /// case-sensitively, with ToString() or an empty string for null; "users/{Id}" with new {
        /// Id = 7 } gives "users/7". Values are not URL-escaped, and unmatched placeholders stay in
        /// the result.
        /// </summary>
        public string Url(string template, object parameters)
        {
            if (parameters == null)
            {
                return template;
            }

            var type = parameters.GetType();
            var properties = type.GetRuntimeProperties();
            var dictionary = properties.ToDictionary(p => p.Name, p => p.GetValue(parameters, null));
            return dictionary.Aggregate(template,
                (current, parameter) => current.Replace("{" + parameter.Key + "}", parameter.Value != null ? parameter.Value.ToString() : ""));
        }

        public string ServiceUrl { get; private set; }

        public HttpClient HttpClient { get; private set; }
    }
}
