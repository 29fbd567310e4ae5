using System.IO;
using System.Text.RegularExpressions;
using Client.Core.Portable.Helpers;
using Client.Core.Portable.Models;

namespace Client.BundleServices.Portable.Helpers
{
    /// <summary>
    /// Provides helper methods to parse and generate Bundle URIs.
    /// </summary>
    public static class BundleUriHelper
    {
        /// <summary>
        /// Creates a Bundle URI for service.
        /// </summary>
        /// <param name="subscriptionId">Subscription ID</param>
        /// <param name="leaseId">Lease ID</param>
        /// <param name="contentItemId">Content ID</param>
        /// <returns>Bundle URI</returns>
        [System.Obsolete("Please, use BundleUriForService(contentItemId)")]
        public static string BundleUriForService(string subscriptionId, string leaseId, string contentItemId)
        {
            return string.Format("{0}:///subscription/{1}/lease/{2}/catalog/{3}/", "azbundle", subscriptionId, leaseId, contentItemId);
        }

        /// <summary>
        /// Creates a Bundle URI for service.
        /// </summary>
        /// <param name="contentItemId">Content ID</param>
        /// <returns>Bundle URI</returns>
        public static string BundleUriForService(string contentItemId)
        {
            return string.Format("{0}://catalog/{1}/bundle", "pelteno", contentItemId);
        }

        /// <summary>
        /// Creates a Bundle URI for a local bundle.
        /// </summary>
        /// <param name="path">Path to a bundle</param>
        /// <returns>Bundle URI</returns>
        public static string BundleUriForLocal(string path)
        {
            return string.Format("{0}:///{1}", "azbundle", path);
        }

        /// <summary>
        /// Creates a Bundle URI for a local bundle.
        /// </summary>
        /// <param name="path">Path to a bundle</param>
        /// <param name="filePath">File path</param>
        /// <returns>Bundle URI</returns>
        public static string BundleUriForLocal(string path, string filePath)
        {
            return BundleUriForLocal(path).TrimEnd('/') + "/" + filePath.TrimStart('/');
        }

        /// <summary>
        /// Parses a Bundle URI into a Bundle Request.
        /// </summary>
        /// <param name="uri">Bundle URI to parse</param>
        /// <returns>Bundle Request</returns>
        public static BundleRequest ToBundleRequest(string uri)
        {
            BundleRequest request = new BundleRequest();

            Match localMatch = Regex.Match(uri, RegexHelper.LocalBundleRegex);
            if (localMatch.Success)
            {
                request.Path = localMatch.Groups["path"].Value;
                request.FilePath = localMatch.Groups["filePath"].Value.Replace("%20", " ");
                request.BaseUri = localMatch.Groups["baseUri"].Value;
            }

            Match serviceMatch = Regex.Match(uri, RegexHelper.ServiceBundleRegex);
            if (serviceMatch.Success)
            {
                request.SourceType = Core.Portable.Enums.BundleSourceType.Service;
                request.ContentItemId = serviceMatch.Groups["contentItemId"].Value;
                request.FilePath = serviceMatch.Groups["filePath"].Value;
                request.BaseUri = serviceMatch.Groups["baseUri"].Value;
            }

            return request;
        }

        /// <summary>
        /// Checks whether the URI is a local or service bundle URI.
        /// </summary>
        /// <param name="uri">URI to check</param>
        /// <returns>True if it's a valid bundle URI, false otherwise</returns>
        public static bool IsBundleUri(string uri)
        {
            return IsLocalBundleUri(uri) || IsServiceBundleUri(uri);
        }

        /// <summary>
        /// Checks whether the URI is a local bundle URI.
        /// </summary>
        /// <param name="uri">URI to check</param>
        /// <returns>True if it's a valid local bundle URI, false otherwise</returns>
        public static bool IsLocalBundleUri(string uri)
        {
            return Regex.IsMatch(uri, RegexHelper.LocalBundleRegex);
        }

        /// <summary>
        /// Checks whether the URI is a service bundle URI.
        /// </summary>
        /// <param name="uri">URI to check</param>
        /// <returns>True if it's a valid service bundle URI, false otherwise</returns>
        public static bool IsServiceBundleUri(string uri)
        {
            return Regex.IsMatch(uri, RegexHelper.ServiceBundleRegex);
        }
    }
}
