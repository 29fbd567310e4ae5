/*
 * Carries the NoBundleSignatureAttached error code; unlike InvalidSignatureException it sets no
 * Additional text.
 */
using Portable.Core.Exceptions;
using Portable.Localization;

namespace Client.Security.Portable.Exceptions
{
    public class NoBundleSignatureAttached : BaseException
    {
        public NoBundleSignatureAttached()
            : base(ErrorCodes.NoBundleSignatureAttached)
        {
        }
    }
}
