/*
 * HTTP exception for failed sign-in that fixes its error code and adds a localized message in
 * Additional.
 */
using Portable.Localization;

namespace Client.Core.Portable.Exceptions
{
    public class AuthorizationException : HttpException
    {
        public AuthorizationException()
            : base(ErrorCodes.AuthorizationFailedInvalidUserNameOrPassword)
        {
            Additional = AppStrings.InvalidUserNameOrLogin;
        }
    }
}
