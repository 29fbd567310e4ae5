/*
 * BaseException fixed to the ErrorCodes.CachedSubscriptionNotFound code, built only through its
 * parameterless constructor with no inner exception.
 */
using Portable.Core.Exceptions;
using Portable.Localization;

namespace Client.Core.Portable.Exceptions.NotFound
{
    public class CachedSubscriptionNotFoundException : BaseException
    {
        public CachedSubscriptionNotFoundException() : base(ErrorCodes.CachedSubscriptionNotFound)
        {
        }
    }
}
