/*
 * BaseException fixed to the ErrorCodes.UserCredentialsNotFound code, built only through its
 * parameterless constructor with no inner exception.
 */
using Portable.Core.Exceptions;
using Portable.Localization;

namespace Client.Core.Portable.Exceptions.NotFound
{
    public class UserCredentialsNotFoundException : BaseException
    {
        public UserCredentialsNotFoundException() : base(ErrorCodes.UserCredentialsNotFound)
        {
        }
    }
}
