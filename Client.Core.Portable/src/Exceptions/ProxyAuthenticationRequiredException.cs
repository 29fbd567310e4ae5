/*
 * HttpException subclass that passes ErrorCodes.HttpErrorProxyAuthenticationRequired as its code,
 * so catching HttpException also catches it.
 */
using Portable.Localization;

namespace Client.Core.Portable.Exceptions
{
    public class ProxyAuthenticationRequiredException : HttpException
    {
        public ProxyAuthenticationRequiredException() : base(ErrorCodes.HttpErrorProxyAuthenticationRequired)
        {
        }
    }
}
