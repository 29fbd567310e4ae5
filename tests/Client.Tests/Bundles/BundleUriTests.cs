using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Client.BundleServices.Android.Classes;
using Client.BundleServices.Portable.Classes;
using Client.BundleServices.Portable.Classes.Attributes;
using Client.BundleServices.Portable.Helpers;
using Client.Core.Android.Classes;
using Client.Core.Portable.Enums;
using Client.Security.Portable.Classes;
using Xunit;

namespace Client.Tests.Bundles
{
    public class BundleUriTests
    {
        [Fact]
        public void BundleUrisAreBuiltAndRecognisedInLocalAndServiceForms()
        {
            var service = BundleUriHelper.BundleUriForService("42") + "/pages/1.html";
            Assert.Equal("pelteno://catalog/42/bundle/pages/1.html", service);
            Assert.True(BundleUriHelper.IsServiceBundleUri(service));
            // ToBundleRequest splits the address after the bundle segment into item id 42 and file
            // path /pages/1.html, and sets BaseUri to the address without the file.
            var fromService = BundleUriHelper.ToBundleRequest(service);
            Assert.Equal(BundleSourceType.Service, fromService.SourceType);
            Assert.Equal("42", fromService.ContentItemId);
            Assert.Equal("/pages/1.html", fromService.FilePath);
            Assert.Equal(BundleUriHelper.BundleUriForService("42"), fromService.BaseUri);

            var local = BundleUriHelper.BundleUriForLocal("sdcard/my%20book.pelteno", "/pages/1.html");
            Assert.Equal("azbundle:///sdcard/my%20book.pelteno/pages/1.html", local);
            Assert.True(BundleUriHelper.IsLocalBundleUri(local));
            var fromLocal = BundleUriHelper.ToBundleRequest(local);
            Assert.NotEqual(BundleSourceType.Service, fromLocal.SourceType);
            // The request's Path regains the leading slash and keeps %20 undecoded.
            Assert.Equal("/sdcard/my%20book.pelteno", fromLocal.Path);
            Assert.Equal("/pages/1.html", fromLocal.FilePath);
            Assert.Equal(BundleUriHelper.BundleUriForLocal("sdcard/my%20book.pelteno"), fromLocal.BaseUri);

            // A plain http address to a .pelteno file is not a bundle address.
            Assert.False(BundleUriHelper.IsBundleUri("http://127.0.0.1/book.pelteno"));
        }

        [Fact]
        public async Task BundleUriRequestReturnsTheFilesContentAndTitle()
        {
            using (var book = new TestBundle(new Dictionary<string, string>
                {
                    ["data/index.html"] = "<p>one</p>",
                    ["meta/.bundleprops"] = TestBundle.Attribute("main_file", "string", "\"/index.html\""),
                    ["meta/.bundleinfo"] = TestBundle.Attribute("title", "string", "\"A Book\""),
                },
                new Dictionary<string, string> { ["data/index.html"] = "{\"title\": {\"type\": \"string\", \"value\": \"Chapter 1\"}, \"size\": {\"type\": \"int\", \"value\": 10}}" }))
            {
                // The manager gets null as its first argument, along with key and crypto factories
                // that pass data through unchanged, so the test bundle is read as stored.
                var converter = new BundleRequestConverter(new DefaultBundleRequestHandler(new LocalBundleSourceTypeResolver(), new FileManager()));
                var manager = new BundleManager(null, new StandaloneBundleSourceFactory(), new NullKeyProviderFactory(), new IdenticalCryptorFactory(), new AttributeSerializerFactory());
                var uriHandler = new UriHandler(manager, converter);
                var provider = new BundleContentProvider(converter, manager);

                // A bundle address with no file resolves to the bundle's main file, taken from
                // main_file in meta/.bundleprops.
                var uri = await uriHandler.Handle("azbundle://" + book.BundlePath);
                Assert.Equal("azbundle://" + book.BundlePath + "/index.html", uri);
                Assert.Equal(uri, await uriHandler.Handle("file://" + book.BundlePath + "/index.html"));

                Assert.Equal("<p>one</p>", new StreamReader(await provider.ReadContent(uri)).ReadToEnd());
                // The title and size come from the extra field of the index entry, not from the
                // bundle's info.
                Assert.Equal("Chapter 1", await provider.GetTitle(uri));
                Assert.Equal(10, await provider.ReadContentSize(uri));
            }
        }
    }
}
