/*
 * Signals that a requested zip entry is absent, using the `ZipEntryNotFound` error code.
 */
using Portable.Core.Exceptions;
using Portable.Localization;

namespace Client.BundleServices.Exceptions
{
    public class ZipEntryNotFoundException : BaseException
    {
        public ZipEntryNotFoundException() : base(ErrorCodes.ZipEntryNotFound)
        {
        }
    }
}
