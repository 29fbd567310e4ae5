/*
 * Hands only the NoLicenseAttached error code to BaseException, adding no extra text.
 */
using Portable.Core.Exceptions;
using Portable.Localization;

namespace Client.Security.Portable.Exceptions
{
    public class NoLicenseAttachedException : BaseException
    {
        public NoLicenseAttachedException()
            : base(ErrorCodes.NoLicenseAttached)
        {
        }
    }
}
