/*
 * BaseException preset to the ErrorCodes.HttpErrorBadRequest code; it derives from BaseException
 * directly, so a handler catching HttpException does not catch it.
 */
using Portable.Core.Exceptions;
using Portable.Localization;

namespace Client.Core.Portable.Exceptions
{
    public class HttpBadRequestException : BaseException
    {
        public HttpBadRequestException() : base(ErrorCodes.HttpErrorBadRequest)
        {
        }
    }
}
