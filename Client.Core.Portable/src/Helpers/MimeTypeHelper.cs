/*
 * Maps a path's extension to a MIME type through a fixed table, with application/octet-stream as
 * the fallback that IsUnknown detects.
 */
using System.Collections.Generic;
using System.IO;

namespace Client.Core.Portable.Helpers
{
    public static class MimeTypeHelper
    {
        public const string Unknown = "application/octet-stream";

        /// <summary>
        /// Keys are lower-case and keep the dot, as Path.GetExtension gives them after
        /// ToLowerInvariant.
        /// </summary>
        private static readonly Dictionary<string, string> MimeTypes = new Dictionary<string, string>
        {
            { ".htm", "text/html" },
            { ".html", "text/html" },
            { ".css", "text/css" },
            { ".js", "application/javascript" },
            { ".txt", "text/plain" },
            { ".pdf", "application/pdf" },
            { ".png", "image/png" },
            { ".jpg", "image/jpeg" },
            { ".jpeg", "image/jpeg" },
            { ".gif", "image/gif" },
            { ".bmp", "image/bmp" },
            { ".svg", "image/svg+xml" },
            { ".mp3", "audio/mpeg" },
            { ".mp4", "video/mp4" }
        };

        /// <summary>
        /// MIME type of a file path or URI, by its extension (query and fragment aside)
        /// </summary>
        public static string FromPath(string path)
        {
            // Cuts at the first ? or #, so covers/a.JPG?v=2#top is looked up as covers/a.JPG.
            var end = path.IndexOfAny(new[] { '?', '#' });
            // Lower-casing lets .JPG find .jpg and give image/jpeg; a name with no extension, or
            // one not in the table, gives Unknown.
            var extension = Path.GetExtension(end < 0 ? path : path.Substring(0, end)).ToLowerInvariant();
            string mimeType;
            return MimeTypes.TryGetValue(extension, out mimeType) ? mimeType : Unknown;
        }

        public static bool IsHtml(string mimeType)
        {
            return mimeType == "text/html";
        }

        public static bool IsImage(string mimeType)
        {
            // Any image/ subtype counts, not only those in the table.
            return mimeType.StartsWith("image/");
        }

        public static bool IsUnknown(string mimeType)
        {
            return mimeType == Unknown;
        }
    }
}
