using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Client.BundleServices.Classes;
using Client.BundleServices.Exceptions;
using Client.BundleServices.Portable.Classes;
using Client.BundleServices.Portable.Classes.Attributes;
using Client.Core.Portable.Enums;
using Client.Core.Portable.Models;
using Client.Security.Portable.Classes;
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
                Assert.Equal(new[] { "/index.html", "/img/a.svg" }, names);
                Assert.Equal("<svg/>", new StreamReader(await bundle.ReadFile(names[1])).ReadToEnd());

                Assert.Equal("/index.html", await bundle.GetStartFileName());
                Assert.Equal("A Book", await bundle.GetTitle());
                Assert.Equal("<p>one</p>", new StreamReader(await bundle.ReadFile(await bundle.GetStartFileName())).ReadToEnd());

                var missing = await Assert.ThrowsAsync<ZipEntryNotFoundException>(() => bundle.ReadFile("/none.html"));
                Assert.Equal("ZIP_ENTRY_NOT_FOUND", missing.Code);
            }
        }
    }
}
