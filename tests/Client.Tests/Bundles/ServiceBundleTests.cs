/*
 * Checks a bundle read from the server rather than from a local file. A test bundle is registered
 * in the server store under catalogue item c1. A Bundle built on the service bundle source then
 * lists its files, reads one and gives its title through the signed-in REST API.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Client.BundleServices.Portable.Classes;
using Client.BundleServices.Portable.Classes.Attributes;
using Client.BundleServices.Portable.Helpers;
using Client.DataProviders.Portable.Classes.RestApi;
using Client.Security.Portable.Classes;
using Client.Tests.Support;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Client.Tests.Bundles
{
    public class ServiceBundleTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture _server;

        public ServiceBundleTests(ServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public async Task ServiceBundleReadsItsFilesFromTheServer()
        {
            using (var app = new AppServices(_server))
            using (var book = new TestBundle(new Dictionary<string, string>
            {
                ["data/index.html"] = "<p>one</p>",
                ["meta/.bundleinfo"] = TestBundle.Attribute("title", "string", "\"A Book\""),
            }))
            {
                // The store is shared with the running server, so the list is changed under its
                // lock.
                lock (_server.Server.Store)
                {
                    // Path points the server at the zip just created.
                    _server.Server.Store.List("Bundles").Add(new JObject { ["Id"] = "t1", ["CatalogId"] = "c1", ["VersionMajor"] = 9, ["VersionMinor"] = 0, ["Path"] = book.BundlePath });
                }
                var api = app.RestApiSignedIn();
                var factory = new ServiceBundleSourceFactory(new RestApiBundleProvider(api), new RestApiBundleFileProvider(api));
                var request = BundleUriHelper.ToBundleRequest(BundleUriHelper.BundleUriForService("c1") + "/index.html");
                // The service address carries only the item id, so the bundle id is set on the
                // request by hand.
                request.BundleId = "t1";

                using (var bundle = new Bundle(request, factory.Create(request), new NullKeyProvider(), new IdenticalCryptor(), new JsonAttributeSerializer()))
                {
                    // The service source names files without the leading slash that the zip source
                    // adds.
                    Assert.Equal(new[] { "index.html" }, await bundle.Source.GetFileNames());
                    Assert.Equal("<p>one</p>", new StreamReader(await bundle.ReadFile(request.FilePath)).ReadToEnd());
                    Assert.Equal("A Book", await bundle.GetTitle());
                }
            }
        }
    }
}
