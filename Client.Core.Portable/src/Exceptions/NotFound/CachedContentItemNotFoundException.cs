/*
 * BaseException fixed to the ErrorCodes.CachedContentItemNotFound code, built only through its
 * parameterless constructor with no inner exception.
 */
using Portable.Core.Exceptions;
using Portable.Localization;

namespace Client.Core.Portable.Exceptions.NotFound
{
    public class CachedContentItemNotFoundException : BaseException
    {
        public CachedContentItemNotFoundException() : base(ErrorCodes.CachedContentItemNotFound)
        {
        }
    }
}
