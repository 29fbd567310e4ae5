using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Client.BundleServices.Classes;
using Client.BundleServices.Portable.Interfaces;
using Client.Core.Portable.Enums;
using Client.Core.Portable.Exceptions;
using Client.Core.Portable.Interfaces;
using Client.Core.Portable.Models;
using ICSharpCode.SharpZipLib.Zip;

namespace Client.Tests.Bundles
{
    /// <summary>
    /// A zip bundle in a folder of its own: files under data/, properties and info under meta/,
    /// a file's properties (JSON attributes) in the extra field of its entry.
    /// </summary>
    public sealed class TestBundle : IDisposable
    {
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
            return "{\"" + name + "\": {\"type\": \"" + type + "\", \"value\": " + value + "}}";
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }

        /// <summary>Opens local zip bundles the way the device's source factory does.</summary>
        public class ZipSourceFactory : IBundleSourceFactory
        {
            public IBundleSource Create(BundleRequest request)
            {
                if (request.SourceType != BundleSourceType.Zip2)
                    throw new InvalidBundleSourceTypeException();
                return new ZipBundleSource(request.Path);
            }
        }

        public class DiskFileManager : IFileManager
        {
            public void CreateDirectoryIfNotExists(string directoryPath) { Directory.CreateDirectory(directoryPath); }
            public void Write(string filePath, Stream stream) { using (var file = File.Create(filePath)) stream.CopyTo(file); }
            public void WriteAllText(string filePath, string text) { File.WriteAllText(filePath, text); }
            public Stream Read(string filePath) { return File.OpenRead(filePath); }
            public string ReadAllText(string filePath) { return File.ReadAllText(filePath); }
            public void Delete(string filePath) { File.Delete(filePath); }
            public bool Exists(string filePath) { return File.Exists(filePath); }
        }
    }
}
