namespace Client.DataProviders.Portable.Interfaces
{
    using System.Net.Http;
    using System.Threading.Tasks;

    /// <summary>The RestApi interface.</summary>
    public interface IRestApi
    {
        /// <summary>Gets the client.</summary>
        HttpClient HttpClient { get; }

        /// <summary>The url.</summary>
        /// <param name="template">The template.</param>
        /// <param name="parameters">The object whose properties fill the template's placeholders.</param>
        /// <returns>The <see cref="string"/>.</returns>
        string Url(string template, object parameters);

        /// <summary>The get bytes.</summary>
        /// <param name="relativeUrl">The relative url.</param>
        /// <returns>The <see cref="Task"/>.</returns>
        Task<byte[]> GetBytes(string relativeUrl);

        /// <summary>The get.</summary>
        /// <param name="relativeUrl">The relative url.</param>
        /// <typeparam name="TResponse">The response type.</typeparam>
        /// <returns>The <see cref="Task"/>.</returns>
        Task<TResponse> Get<TResponse>(string relativeUrl);

        /// <summary>The post.</summary>
        /// <param name="relativeUrl">The relative url.</param>
        /// <param name="request">The request.</param>
        /// <typeparam name="TResponse">The response type</typeparam>
        /// <returns>The <see cref="Task"/>.</returns>
        Task<TResponse> Post<TResponse>(string relativeUrl, object request = null);

        /// <summary>The put.</summary>
        /// <param name="relativeUrl">The relative url.</param>
        /// <param name="request">The request.</param>
        /// <typeparam name="TResponse">The response type</typeparam>
        /// <returns>The <see cref="Task"/>.</returns>
        Task<TResponse> Put<TResponse>(string relativeUrl, object request);

        /// <summary>The patch.</summary>
        /// <param name="relativeUrl">The relative url.</param>
        /// <param name="request">The request.</param>
        /// <typeparam name="TResponse">The response type</typeparam>
        /// <returns>The <see cref="Task"/>.</returns>
        Task<TResponse> Patch<TResponse>(string relativeUrl, object request);

        /// <summary>The delete.</summary>
        /// <param name="relativeUrl">The relative url.</param>
        /// <returns>The <see cref="Task"/>.</returns>
        Task Delete(string relativeUrl);
    }
}
