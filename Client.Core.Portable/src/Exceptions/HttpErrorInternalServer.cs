/*
 * BaseException carrying the HttpErrorInternalServer error code, with nothing else set.
 */
using Portable.Core.Exceptions;
using Portable.Localization;

namespace Client.Core.Portable.Exceptions
{
    public class HttpErrorInternalServer : BaseException
    {
        public HttpErrorInternalServer() : base(ErrorCodes.HttpErrorInternalServer)
        {
        }
    }
}
