/*
 * Checks reading a zip bundle. Only entries under data/ are listed, with data/ replaced by a
 * slash. Files and the start file named in meta/.bundleprops are read, the title comes from
 * meta/.bundleinfo, and a missing entry throws with its code. A second bundle stores a file's
 * properties reversed in the entry's extra field. ReversingCryptor undoes the reversal, which
 * shows the properties pass through the cryptor before their title and size are read.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Client.BundleServices.Classes;
using Client.BundleServices.Exceptions;
using Client.BundleServices.Portable.Classes;
using Client.BundleServices.Portable.Classes.Attributes;
using Client.Core.Portable.Enums;
using Client.Core.Portable.Helpers;
using Client.Core.Portable.Models;
using Client.Security.Portable.Classes;
using Client.Security.Portable.Interfaces;
using Xunit;

namespace Client.Tests.Bundles
{
    public class ZipBundleTests
    {
        [Fact]
        public async Task ZipBundleListsAndReadsItsFilesAndMetadata()
        {
            using (var book = new TestBundle(new Dictionary<string, string>
            {
                ["data/index.html"] = "<p>one</p>",
                ["data/img/a.svg"] = "<svg/>",
                ["database.txt"] = "not a bundle file",
                ["meta/.bundleprops"] = TestBundle.Attribute("main_file", "string", "\"/index.html\""),
                ["meta/.bundleinfo"] = TestBundle.Attribute("title", "string", "\"A Book\""),
            }))
            using (var bundle = new Bundle(new BundleRequest { SourceType = BundleSourceType.Zip2 }, new ZipBundleSource(book.BundlePath),
                new NullKeyProvider(), new IdenticalCryptor(), new JsonAttributeSerializer()))
            {
                var names = (await bundle.Source.GetFileNames()).ToList();
                // database.txt and the meta entries are left out, and data/index.html is listed as
                // /index.html.
                Assert.Equal(new[] { "/index.html", "/img/a.svg" }, names);
                Assert.Equal("<svg/>", new StreamReader(await bundle.ReadFile(names[1])).ReadToEnd());

                // The start file is the main_file value from meta/.bundleprops.
                Assert.Equal("/index.html", await bundle.GetStartFileName());
                Assert.Equal("A Book", await bundle.GetTitle());
                Assert.Equal("<p>one</p>", new StreamReader(await bundle.ReadFile(await bundle.GetStartFileName())).ReadToEnd());

                // A missing file is reported as ZipEntryNotFoundException carrying its code,
                // rather than as null.
                var missing = await Assert.ThrowsAsync<ZipEntryNotFoundException>(() => bundle.ReadFile("/none.html"));
                Assert.Equal("ZIP_ENTRY_NOT_FOUND", missing.Code);
            }

            // a file's properties, sealed with its key, are opened for its title as for its size
            var sealedProperties = new string("{\"title\": {\"type\": \"string\", \"value\": \"Chapter 1\"}, \"size\": {\"type\": \"int\", \"value\": 10}}".Reverse().ToArray());
            // The properties are stored reversed, so they only parse as JSON if the cryptor
            // reverses them back.
            using (var book = new TestBundle(new Dictionary<string, string> { ["data/index.html"] = "<p>one</p>" }, new Dictionary<string, string> { ["data/index.html"] = sealedProperties }))
            using (var bundle = new Bundle(new BundleRequest { SourceType = BundleSourceType.Zip2 }, new ZipBundleSource(book.BundlePath),
                new NullKeyProvider(), new ReversingCryptor(), new JsonAttributeSerializer()))
            {
                Assert.Equal("Chapter 1", await bundle.GetFileTitle("/index.html"));
                Assert.Equal(10, await bundle.GetFileSize("/index.html"));
            }
        }

        /// <summary>Seals data by turning it back to front</summary>
        private class ReversingCryptor : ICryptor
        {
            /// <summary>
            /// Reversal is its own inverse, so encrypting is the same operation as decrypting.
            /// </summary>
            public Stream Encrypt(byte[] key, Stream input) => Decrypt(key, input);

            /// <summary>
            /// Reads the whole input into memory and returns its bytes in reverse order; the key is
            /// ignored.
            /// </summary>
            public Stream Decrypt(byte[] key, Stream input) => new MemoryStream(StreamConverter.ToMemoryBytes(input).Reverse().ToArray());
        }
    }
}
