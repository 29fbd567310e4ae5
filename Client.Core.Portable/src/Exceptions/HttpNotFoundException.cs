/*
 * BaseException preset to ErrorCodes.HttpErrorNotFound; like the bad-request error, it is not an
 * HttpException, so HttpException handlers miss it.
 */
using Portable.Core.Exceptions;
using Portable.Localization;

namespace Client.Core.Portable.Exceptions
{
    public class HttpNotFoundException : BaseException
    {
        public HttpNotFoundException() : base(ErrorCodes.HttpErrorNotFound)
        {
        }
    }
}
