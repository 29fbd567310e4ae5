/*
 * HttpException preset to ErrorCodes.HttpErrorServiceUnavailable, so handlers for HttpException
 * see it too.
 */
using Portable.Localization;

namespace Client.Core.Portable.Exceptions
{
    public class ServiceUnavailableException : HttpException
    {
        public ServiceUnavailableException() : base(ErrorCodes.HttpErrorServiceUnavailable)
        {
        }
    }
}
