/*
 * Builds a small zip bundle on disk for the tests and deletes it afterwards. Each instance gets a
 * new folder under the temp path and writes every entry as UTF-8 under its given name. Any
 * matching extra text goes into the entry's extra field, and Dispose removes the whole folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;

namespace Client.Tests.Bundles
{
    /// <summary>
    /// A zip bundle in a folder of its own: files under data/, properties and info under meta/,
    /// a file's properties (JSON attributes) in the extra field of its entry.
    /// </summary>
    public sealed class TestBundle : IDisposable
    {
        /// <summary>
        /// Entry names are used as given, so callers choose data/ or meta/ themselves; an extras
        /// key with no matching entry is ignored.
        /// </summary>
        public TestBundle(IDictionary<string, string> entries, IDictionary<string, string> extras = null)
        {
            Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            BundlePath = Path.Combine(Folder, "book.pelteno");
            using (var zip = new ZipOutputStream(File.Create(BundlePath)))
            {
                foreach (var entry in entries)
                {
                    var data = Encoding.UTF8.GetBytes(entry.Value);
                    var zipEntry = new ZipEntry(entry.Key) { Size = data.Length };
                    if (extras != null && extras.TryGetValue(entry.Key, out var extra))
                    {
                        zipEntry.ExtraData = Encoding.UTF8.GetBytes(extra);
                    }
                    zip.PutNextEntry(zipEntry);
                    zip.Write(data, 0, data.Length);
                }
            }
        }

        public string Folder { get; }

        public string BundlePath { get; }

        public static string Attribute(string name, string type, string value)
        {
            // Builds one JSON attribute. The value is inserted raw, so a string value must bring
            // its own quotes, as in "\"A Book\"", while a number such as 10 goes in bare.
            return "{\"" + name + "\": {\"type\": \"" + type + "\", \"value\": " + value + "}}";
        }

        public void Dispose()
        {
            // The recursive delete removes the bundle and anything else written to the folder.
            Directory.Delete(Folder, true);
        }
    }
}
