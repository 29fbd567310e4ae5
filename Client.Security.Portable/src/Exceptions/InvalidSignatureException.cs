/*
 * Invalid bundle signature or license exception; passes its error code to BaseException and sets
 * Additional to localized text.
 */
using Portable.Core.Exceptions;
using Portable.Localization;

namespace Client.Security.Portable.Exceptions
{
    public class InvalidSignatureException : BaseException
    {
        public InvalidSignatureException()
            : base(ErrorCodes.InvalidBundleLicenseOrSignature)
        {
            Additional = AppStrings.InvalidBundleSignatureOrLicense;
        }
    }
}
