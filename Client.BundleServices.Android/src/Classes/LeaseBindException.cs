/*
 * An error built from the given code, whose Additional text is always the localized lease-binding
 * suggestion.
 */
using Portable.Core.Exceptions;
using Portable.Localization;

namespace Client.BundleServices.Android.Classes
{
    public class LeaseBindException : BaseException
    {
        public LeaseBindException(string code)
            : base(code)
        {
            Additional = AppStrings.LeaseBindErrorSuggestion;
        }
    }
}
