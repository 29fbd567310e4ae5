using System.Text.RegularExpressions;
using Client.Core.Portable.Helpers;

namespace Client.Core.Portable.Classes
{
    /// <summary>
    /// Where a URI's content comes from: a bundle, a file or the net
    /// </summary>
    public abstract class ContentProviderResolver
    {
        protected static bool IsBundleUri(string uri)
        {
            return Regex.IsMatch(uri, RegexHelper.LocalBundleRegex) || Regex.IsMatch(uri, RegexHelper.ServiceBundleRegex);
        }

        protected static bool IsFileUri(string uri)
        {
            return uri.StartsWith("file://", System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
