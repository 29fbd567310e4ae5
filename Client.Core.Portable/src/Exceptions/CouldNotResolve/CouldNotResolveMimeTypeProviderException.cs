/*
 * BaseException fixed to the ErrorCodes.CouldNotResolveMimeTypeProvider code; its only constructor
 * takes no arguments, so no inner exception can be attached.
 */
using Portable.Core.Exceptions;
using Portable.Localization;

namespace Client.Core.Portable.Exceptions.CouldNotResolve
{
    public class CouldNotResolveMimeTypeProviderException : BaseException
    {
        public CouldNotResolveMimeTypeProviderException() : base(ErrorCodes.CouldNotResolveMimeTypeProvider)
        {
        }
    }
}
