/*
 * Rejects a URI that is null or empty, or whose scheme UriHelper does not allow, by throwing
 * InvalidUriException with the matching localized message; a valid URI returns without effect.
 */
using Client.Core.Portable.Exceptions;
using Client.Core.Portable.Helpers;
using Client.UI.Portable.Interfaces;
using Portable.Localization;

namespace Client.UI.Portable.Classes
{
    public class UriChecker : IUriChecker
    {
        public void Check(string uri)
        {
            if (string.IsNullOrEmpty(uri))
                throw new InvalidUriException(AppStrings.InvalidUriException_InvalidUri);
            if (!UriHelper.IsValidScheme(uri))
                throw new InvalidUriException(AppStrings.InvalidUriException_NotAllowedScheme);
        }
    }
}
