/*
 * Adds PATCH and HEAD requests to HttpClient as extension methods. Every public overload forwards
 * to the private DoAsync, which builds an HttpRequestMessage from the method name and URI string,
 * attaches any body, and sends it through the client. Overloads taking a Uri convert it to a
 * string first. A cancellation token is passed on only when the caller supplies one that is not
 * the default.
 */
namespace Client.DataProviders.Portable.Extensions
{
    using System;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;

    public static class HttpClientExtensions
    {
        /// <summary>
        /// Shared by all overloads. When content is null, the request goes out with no body.
        /// </summary>
        private static async Task<HttpResponseMessage> DoAsync(this HttpClient client, string methodName, string requestUri, HttpContent content = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            var method = new HttpMethod(methodName);
            var request = new HttpRequestMessage(method, requestUri);

            if (content != null)
            {
                request.Content = content;
            }

            // A default token is CancellationToken.None, which can never be cancelled, so sending
            // without a token behaves the same.
            if (cancellationToken == default(CancellationToken))
            {
                return await client.SendAsync(request);
            }

            return await client.SendAsync(request, cancellationToken);
        }

        #region Patch

        public static async Task<HttpResponseMessage> PatchAsync(this HttpClient client, string requestUri, HttpContent content)
        {
            return await client.DoAsync("PATCH", requestUri, content);
        }

        public static async Task<HttpResponseMessage> PatchAsync(this HttpClient client, Uri requestUri, HttpContent content)
        {
            // A null Uri throws NullReferenceException here, before any request is built.
            return await client.DoAsync("PATCH", requestUri.ToString(), content);
        }

        public static async Task<HttpResponseMessage> PatchAsync(this HttpClient client, string requestUri, HttpContent content, CancellationToken cancellationToken)
        {
            return await client.DoAsync("PATCH", requestUri, content, cancellationToken);
        }

        public static async Task<HttpResponseMessage> PatchAsync(this HttpClient client, Uri requestUri, HttpContent content, CancellationToken cancellationToken)
        {
            return await client.DoAsync("PATCH", requestUri.ToString(), content, cancellationToken);
        }

        #endregion

        #region Head

        public static async Task<HttpResponseMessage> HeadAsync(this HttpClient client, string requestUri)
        {
            return await client.DoAsync("HEAD", requestUri);
        }

        public static async Task<HttpResponseMessage> HeadAsync(this HttpClient client, Uri requestUri)
        {
            return await client.DoAsync("HEAD", requestUri.ToString());
        }

        public static async Task<HttpResponseMessage> HeadAsync(this HttpClient client, string requestUri, CancellationToken cancellationToken)
        {
            // The named argument skips content, leaving it null, so HEAD requests never carry a
            // body while still honouring the token.
            return await client.DoAsync("HEAD", requestUri, cancellationToken: cancellationToken);
        }

        public static async Task<HttpResponseMessage> HeadAsync(this HttpClient client, Uri requestUri, CancellationToken cancellationToken)
        {
            return await client.DoAsync("HEAD", requestUri.ToString(), cancellationToken: cancellationToken);
        }

        #endregion
    }
}
