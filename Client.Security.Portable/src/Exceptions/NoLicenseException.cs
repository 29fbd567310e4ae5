/*
 * Passes the NoLicense error code to BaseException and adds nothing else.
 */
using Portable.Core.Exceptions;
using Portable.Localization;

namespace Client.Security.Portable.Exceptions
{
    public class NoLicenseException : BaseException
    {
        public NoLicenseException()
            : base(ErrorCodes.NoLicense)
        {
        }
    }
}
