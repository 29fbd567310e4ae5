/*
 * BaseException fixed to the ErrorCodes.CachedLeaseNotFound code, built only through its
 * parameterless constructor with no inner exception.
 */
using Portable.Core.Exceptions;
using Portable.Localization;

namespace Client.Core.Portable.Exceptions.NotFound
{
    public class CachedLeaseNotFoundException : BaseException
    {
        public CachedLeaseNotFoundException() : base(ErrorCodes.CachedLeaseNotFound)
        {
        }
    }
}
