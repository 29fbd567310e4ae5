namespace Client.Core.Portable.Helpers
{
    public static class RegexHelper
    {
        /// <summary>
        /// A local bundle file and a file in it: azbundle:///{path}[/{file}], or file:///{path}[/{file}]
        /// (groups: baseUri, path, filePath; path and filePath keep their leading '/').
        /// </summary>
        public const string LocalBundleRegex =
            @"^(?<baseUri>(?:azbundle|file)://(?<path>/[^?#]*?\.pelteno))(?<filePath>/[^?#]*)?(?:[?#].*)?$";

        /// <summary>
        /// A bundle of the service and a file in it: pelteno://catalog/{contentItemId}/bundle[/{file}]
        /// (groups: baseUri, contentItemId, filePath; filePath keeps its leading '/').
        /// </summary>
        public const string ServiceBundleRegex =
            @"^(?<baseUri>pelteno://catalog/(?<contentItemId>[^/?#]+)/bundle)(?<filePath>/[^?#]*)?(?:[?#].*)?$";

        /// <summary>
        /// The address the sign-in page sends back to: {0} is the service URI, group code is the authorization code.
        /// </summary>
        public const string SuccessAuthRegexTemplate = @"^{0}[^?#]*\?(?:[^#]*&)?code=(?<code>[^&#]+)";
    }
}
