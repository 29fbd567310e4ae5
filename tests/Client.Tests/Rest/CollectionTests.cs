/*
 * Checks collection data in the test server's store in two ways. The first uses the standalone
 * providers that the container resolves once AppServices has signed in. The second uses REST API
 * providers built on a signed-in API object. The data covered is subscriptions, leases, catalogue
 * items, bundle versions, torrents, bundle files and a lease's offline flag.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using Client.Core.Portable.Exceptions;
using Client.DataProviders.Portable.Classes.RestApi;
using Client.DataProviders.Portable.Interfaces;
using Client.Standalone.DataProviders.Portable.Interfaces;
using Client.Tests.Support;
using Portable.Localization;
using Xunit;

namespace Client.Tests.Rest
{
    public class CollectionTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture _server;

        public CollectionTests(ServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public async Task SubscriptionsLeasesAndCatalogueItemsOfTheSignedInUser()
        {
            using (new AppServices(_server).SignedIn())
            {
                var subscriptions = Mvx.Resolve<ISubscriptionProvider>();

                Assert.Equal(new[] { "City library", "University press" }, (await subscriptions.Get()).Select(s => s.Name));
                Assert.False((await subscriptions.Get("s2")).IsMyOwn);

                var leases = await Mvx.Resolve<ILeaseProvider>().Get("s1");
                Assert.Equal(new[] { "c1", "c2" }, leases.Select(l => l.CatalogId));
                Assert.Equal(30, leases[1].Period);
                Assert.Equal("DEMO", (await Mvx.Resolve<ILeaseProvider>().Get("s2", "l3")).KeySn);

                var item = await Mvx.Resolve<IContentItemProvider>().Get("c2");
                Assert.Equal("Tides and Harbours", item.Title);
                Assert.Equal(2, item.Authors.Length);
                Assert.StartsWith("Olof", item.Authors[0]);
                // The cover address is fetched as given and must return some bytes.
                Assert.NotEmpty(await new HttpClient().GetByteArrayAsync(item.CoverUrl));
            }
        }

        [Fact]
        public async Task FileVersionsAndTheTorrentThatPointsAtTheBundleFile()
        {
            using (new AppServices(_server).SignedIn())
            {
                var bundles = Mvx.Resolve<IV10RestApiBundleProvider>();

                // The versions are sorted so that the newest, 1.1, is found whatever order they
                // arrive in.
                var latest = (await bundles.GetVersions("s1", "l1", "c1")).OrderByDescending(v => v.Version).First();
                Assert.Equal(new Version(1, 1), latest.Version);

                var torrent = Encoding.UTF8.GetString(await bundles.GetTorrentData("s1", "l1", "c1", latest.Version));
                // The torrent is bencoded, so "4:name2:b2" is the key name followed by the
                // two-character value b2. It also holds a url-list entry.
                Assert.Contains("4:name2:b2", torrent);
                Assert.Contains("url-list", torrent);
                // A version that the store does not hold gives HttpNotFoundException.
                await Assert.ThrowsAsync<HttpNotFoundException>(() => bundles.GetTorrentData("s1", "l1", "c1", new Version(9, 0)));
            }
        }

        [Fact]
        public async Task RestApiProvidersReadTheCollectionAndBundleFiles()
        {
            using (var app = new AppServices(_server))
            {
                var api = app.RestApiSignedIn();

                Assert.Equal(new[] { "s1", "s2" }, (await new RestApiSubscriptionProvider(api).Get()).Select(s => s.Id));
                var leases = new RestApiLeaseProvider(api);
                Assert.Equal(2, (await leases.Get("s1")).Count);
                Assert.Equal("c1", (await leases.Get("s1", "l1")).CatalogId);
                var items = new RestApiContentItemProvider(api);
                Assert.Equal(3, (await items.Get()).Count());
                Assert.Equal(new[] { "Ida M. Sand" }, (await items.Get("c1")).Authors);

                var files = new RestApiBundleFileProvider(api);
                // The names are sorted, so the check does not depend on the order of the reply.
                Assert.Equal(new[] { "chapter-2.html", "index.html" }, (await files.GetFiles("c1", "b1")).OrderBy(f => f));
                Assert.Contains("Chapter 2", Encoding.UTF8.GetString(await files.GetFileData("c1", "b1", "chapter-2.html")));
                // The file provider reports a missing file as RequestException with the HTTP error
                // code. A missing bundle, checked below, gives HttpNotFoundException instead.
                var missing = await Assert.ThrowsAsync<RequestException>(() => files.GetFileData("c1", "b1", "nowhere.html"));
                Assert.Equal(ErrorCodes.HttpError, missing.Code);
                await Assert.ThrowsAsync<HttpNotFoundException>(() => new RestApiBundleProvider(api).Get("c1", "b9"));
            }
        }

        [Fact]
        public async Task LeaseIsMadeAvailableOfflineByPatch()
        {
            using (var app = new AppServices(_server))
            {
                // Passing true has the server set AvailableOffline on l2, and the reply is that
                // lease.
                var lease = await new RestApiLeaseProvider(app.RestApiSignedIn()).SetLeaseAvailable("s1", "l2", true);

                Assert.Equal("l2", lease.Id);
                // The store is read under a lock on itself, so the read does not interleave with
                // other code that locks it.
                lock (_server.Server.Store)
                {
                    Assert.True((bool)_server.Server.Store.Find("Leases", "l2")["AvailableOffline"]);
                }
            }
        }
    }
}
