// Part of the REST server stand-in: reads a zip bundle (files under data/, its info in
// meta/.bundleinfo, each file's properties in the extra field of its zip entry) to serve it a file
// at a time.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace Client.Server
{
    public static class BundleZip
    {
        public const string DataFolder = "data/";

        public static List<string> Files(byte[] zip)
        {
            using (var archive = new ZipArchive(new MemoryStream(zip)))
            {
                return archive.Entries
                    .Where(e => e.FullName.StartsWith(DataFolder) && e.FullName.Length > DataFolder.Length && !e.FullName.EndsWith("/"))
                    .Select(e => e.FullName.Substring(DataFolder.Length))
                    .ToList();
            }
        }

        /// <summary>The entry's bytes, or null when the zip has no such entry.</summary>
        public static byte[] Read(byte[] zip, string entryName)
        {
            using (var archive = new ZipArchive(new MemoryStream(zip)))
            {
                var entry = archive.GetEntry(entryName);
                if (entry == null)
                {
                    return null;
                }
                using (var stream = entry.Open())
                {
                    var bytes = new MemoryStream();
                    stream.CopyTo(bytes);
                    return bytes.ToArray();
                }
            }
        }

        /// <summary>
        /// The extra field of the entry as the zip's central directory holds it, or null when the
        /// zip has no such entry. ZipArchive does not show this field, so the directory is read here.
        /// </summary>
        public static byte[] Extra(byte[] zip, string entryName)
        {
            var end = zip.Length - 22;
            while (end >= 0 && BitConverter.ToUInt32(zip, end) != 0x06054b50)
            {
                end--;
            }
            if (end < 0)
            {
                return null;
            }
            int count = BitConverter.ToUInt16(zip, end + 10);
            var at = (int)BitConverter.ToUInt32(zip, end + 16);
            for (var i = 0; i < count; i++)
            {
                int nameLength = BitConverter.ToUInt16(zip, at + 28);
                int extraLength = BitConverter.ToUInt16(zip, at + 30);
                int commentLength = BitConverter.ToUInt16(zip, at + 32);
                if (Encoding.UTF8.GetString(zip, at + 46, nameLength) == entryName)
                {
                    return zip.Skip(at + 46 + nameLength).Take(extraLength).ToArray();
                }
                at += 46 + nameLength + extraLength + commentLength;
            }
            return null;
        }
    }
}
