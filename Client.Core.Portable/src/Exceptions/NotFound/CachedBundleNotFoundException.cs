/*
 * BaseException fixed to the ErrorCodes.CachedBundleNotFound code, built only through its
 * parameterless constructor with no inner exception.
 */
using Portable.Core.Exceptions;
using Portable.Localization;

namespace Client.Core.Portable.Exceptions.NotFound
{
    public class CachedBundleNotFoundException : BaseException
    {
        public CachedBundleNotFoundException() : base(ErrorCodes.CachedBundleNotFound)
        {
        }
    }
}
