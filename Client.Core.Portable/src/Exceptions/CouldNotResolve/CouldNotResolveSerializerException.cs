/*
 * BaseException fixed to the ErrorCodes.CouldNotResolveSerializer code; its only constructor takes
 * no arguments, so no inner exception can be attached.
 */
using Portable.Core.Exceptions;
using Portable.Localization;

namespace Client.Core.Portable.Exceptions.CouldNotResolve
{
    public class CouldNotResolveSerializerException : BaseException
    {
        public CouldNotResolveSerializerException() : base(ErrorCodes.CouldNotResolveSerializer)
        {
        }
    }
}
