/*
 * Passes the NoSoftwareKeyAttached error code to BaseException, setting no Additional text.
 */
using Portable.Core.Exceptions;
using Portable.Localization;

namespace Client.Security.Portable.Exceptions
{
    public class NoSoftwareKeyAttachedException : BaseException
    {
        public NoSoftwareKeyAttachedException()
            : base(ErrorCodes.NoSoftwareKeyAttached)
        {
        }
    }
}
