/*
 * Parameterless exception that hands the fixed PeltenoBundleSourceIOError code to BaseException,
 * so every instance carries the same code.
 */
using Portable.Core.Exceptions;
using Portable.Localization;

namespace Client.BundleServices.Android.Exceptions
{
    public class PeltenoBundleSourceIOException : BaseException
    {
        public PeltenoBundleSourceIOException()
            : base(ErrorCodes.PeltenoBundleSourceIOError)
        {
        }
    }
}
