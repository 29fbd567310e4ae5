namespace Client.DataProviders.Portable.Interfaces
{
    using System.Net;
    using System.Threading.Tasks;

    /// <summary>The HttpStatusCodeValidator interface.</summary>
    public interface IHttpStatusCodeValidator
    {
        /// <summary>The check status code.</summary>
        /// <param name="httpStatusCode">The http status code.</param>
        /// <returns>The <see cref="Task"/>.</returns>
        /// <exception cref="AuthorizationException"></exception>
        /// <exception cref="HttpForbiddenException"></exception>
        /// <exception cref="ProxyAuthenticationRequiredException"></exception>
        Task CheckStatusCode(HttpStatusCode httpStatusCode);
    }
}
