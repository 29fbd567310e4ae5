using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Client.Core.Portable.Models;

namespace Client.Core.Portable.Helpers
{
    public static class UriHelper
    {
        public const string LoginUri = "pelteno://login";
        public const string CollectionUri = "pelteno://collection";
        public const string FeedUri = "pelteno://feed";
        public const string MarketUri = "pelteno://market";

        /// <summary>
        /// Escapes what may not stand in a URI (spaces, letters beyond ASCII, ...); escapes already there stay.
        /// </summary>
        public static string EncodedUri(string uri)
        {
            return Regex.Replace(uri, @"[^A-Za-z0-9\-._~:/?#\[\]@!$&'()*+,;=%]+", m => Uri.EscapeDataString(m.Value));
        }

        public static string FileUri(string path)
        {
            return EncodedUri("file://" + path);
        }

        public static bool IsNetUri(string uri)
        {
            return Regex.IsMatch(uri, "^https?://", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Whether the URI has a scheme that the app opens
        /// </summary>
        public static bool IsValidScheme(string uri)
        {
            return Regex.IsMatch(uri, "^(https?|file|azbundle|pelteno)://", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Fills each {name} of the template with the escaped value of the property of that name.
        /// </summary>
        public static string ParamsUri(string template, object values)
        {
            return values.GetType().GetRuntimeProperties().Aggregate(template,
                (uri, p) => uri.Replace("{" + p.Name + "}", Uri.EscapeDataString(Convert.ToString(p.GetValue(values)))));
        }

        /// <summary>
        /// Reads the page that a PDF URI asks for with "page=" in its query.
        /// </summary>
        public static PdfRequest ParsePdfRequest(string uri, bool oneBased)
        {
            var match = Regex.Match(uri, @"[?&]page=(?<page>\d+)");
            var page = match.Success ? int.Parse(match.Groups["page"].Value) : 0;
            return new PdfRequest { PageIndex = oneBased ? page : page - 1 };
        }
    }
}
