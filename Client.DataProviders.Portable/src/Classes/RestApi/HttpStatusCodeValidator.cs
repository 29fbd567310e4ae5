namespace Client.DataProviders.Portable.Classes.RestApi
{
    using System.Net;
    using System.Threading.Tasks;
    using Client.Core.Portable.Exceptions;
    using Client.DataProviders.Portable.Exceptions;
    using Client.DataProviders.Portable.Interfaces;

    /// <summary>
    /// The http status code validator.
    /// </summary>
    public class HttpStatusCodeValidator : IHttpStatusCodeValidator
    {
        /// <summary>
        /// The check status code.
        /// </summary>
        /// <param name="httpStatusCode">
        /// The http status code.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        /// <exception cref="AuthorizationException">
        /// </exception>
        /// <exception cref="HttpForbiddenException">
        /// </exception>
        /// <exception cref="ProxyAuthenticationRequiredException">
        /// </exception>
        /// <exception cref="HttpErrorInternalServer">
        /// </exception>
        /// <exception cref="HttpException">
        /// </exception>
        public async Task CheckStatusCode(HttpStatusCode httpStatusCode)
        {
            switch (httpStatusCode)
            {
                case HttpStatusCode.OK:
                case HttpStatusCode.NoContent:
                case HttpStatusCode.PartialContent:
                    await Task.Delay(0);
                    break;

                case HttpStatusCode.BadRequest:
                    throw new HttpBadRequestException();

                case HttpStatusCode.NotFound:
                    throw new HttpNotFoundException();

                case HttpStatusCode.Unauthorized:
                    throw new AuthorizationException();

                case HttpStatusCode.Forbidden:
                    throw new HttpForbiddenException();

                case HttpStatusCode.ProxyAuthenticationRequired:
                    throw new ProxyAuthenticationRequiredException();

                case HttpStatusCode.InternalServerError:
                    throw new HttpErrorInternalServer();

                default:
                    throw new HttpException(httpStatusCode);
            }
        }
    }
}
