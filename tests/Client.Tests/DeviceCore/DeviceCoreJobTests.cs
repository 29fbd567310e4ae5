/*
 * Checks the device-side services the app's jobs use, each resolved from the Mvx container of a
 * fresh AppServices. These cover the cache database of subscriptions, leases, items and bundles,
 * along with the saved credentials. They also cover the personal folder layout and its clearing,
 * the cover and bundle file caches, and reading a local bundle. The download, bind, unbind and
 * delete paths run against the licence server, which refuses them. Before the download and licence
 * tests, WithCollection signs in and seeds the cache with s1, l1 and c1.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using Client.BundleServices.Android.Classes;
using Client.BundleServices.Portable.Interfaces;
using Client.BundleServices.Portable.Interfaces.BundleDownload;
using Client.Core.Android.Classes;
using Client.Core.Portable.Exceptions.NotFound;
using Client.Core.Portable.Interfaces;
using Client.Core.Portable.Interfaces.Cache;
using Client.Core.Portable.Models;
using Client.DataProviders.Portable.Exceptions;
using Client.Tests.Bundles;
using Client.Tests.Support;
using Portable.Core.Models;
using Xunit;

namespace Client.Tests.DeviceCore
{
    public class DeviceCoreJobTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture _server;

        public DeviceCoreJobTests(ServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public void CacheKeepsTheCollectionAndFindsTheLeaseInDateWithABundle()
        {
            using (var app = new AppServices(_server))
            {
                // Leases are dated relative to now in Unix seconds, so which lease is current does
                // not depend on when the test runs.
                var now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                using (var cache = app.Cache())
                {
                    cache.SaveSubscription(new Subscription { Id = "s1", Name = "City library" }, "SFW_K1", new byte[] { 1, 2 });
                    // The old lease began 40 days ago and l1 began one day ago, both with Period
                    // 30; the lookups below treat only l1 as current.
                    cache.SaveLease(new Lease { Id = "old", CatalogId = "c1", BeginDate = now - 40 * 86400, Period = 30 }, "s1");
                    cache.SaveLease(new Lease { Id = "l1", CatalogId = "c1", BeginDate = now - 86400, Period = 30, KeySn = "SFW_K1" }, "s1");
                    cache.SaveContentItem(new ContentItem { Id = "c1", Title = "A Winter Garden", Year = 2013, Authors = new[] { "Ida Sand" } }, "l1", new byte[] { 7 });
                    // The only bundle saved so far belongs to the old lease.
                    cache.SaveBundle("s1", "old", "c1", new Version(1, 0), new byte[] { 8 }, "b1", "b1", "http://x/b1", "bundles/old.pelteno", null, "SFW_K1");
                }

                using (var cache = app.Cache())
                {
                    var subscription = cache.GetSubscriptions().Single();
                    Assert.Equal("SFW_K1", subscription.SoftwareKeyId);
                    Assert.Equal(new byte[] { 1, 2 }, subscription.SoftwareKeyData);
                    var item = cache.GetContentItems().Single();
                    // Authors are stored as a JSON array string and read back through AuthorsJson.
                    Assert.Equal(new object[] { "A Winter Garden", 2013, "[\"Ida Sand\"]" }, new object[] { item.Title, item.Year, item.AuthorsJson });
                    Assert.Equal(new byte[] { 7 }, item.CoverImage);
                    Assert.Equal(new[] { "l1", "old" }, cache.GetLeases("s1").Select(l => l.Id).OrderBy(id => id));
                    Assert.Equal("SFW_K1", cache.GetLease("s1", "l1").KeySN);

                    // GetLeaseForContentItem finds l1 on its own. GetActualLeaseForContentItem
                    // also needs a bundle under that lease, so it stays null until one is saved
                    // for l1.
                    Assert.Equal("l1", cache.GetLeaseForContentItem("c1").Id);
                    Assert.Null(cache.GetActualLeaseForContentItem("c1"));
                    cache.SaveBundle("s1", "l1", "c1", new Version(1, 1), new byte[] { 9 }, "b2", "b2", "http://x/b2", "bundles/l1.pelteno", "c1b2", "SFW_K1");
                    Assert.Equal("l1", cache.GetActualLeaseForContentItem("c1").Id);
                    // The bundle's version 1.1 is stored and read back as the string "1.1".
                    Assert.Equal("1.1", cache.GetBundle("s1", "l1", "c1").Version);
                }
            }
        }

        [Fact]
        public void CredentialsAreReadBackForTheUserThatSavedThem()
        {
            using (var app = new AppServices(_server))
            {
                Mvx.Resolve<IUserCredentialsManager>().SaveCredentials(new UserCredentials { UserName = "anna", Password = "anna-reads" });
                Mvx.Resolve<IUserCredentialsManager>().SaveCredentials(new UserCredentials { UserName = "boris", Password = "boris-reads" });

                // IocConstruct builds a second, separate manager, as after a restart, which has to
                // find both users' credentials in what was saved.
                IUserCredentialsProvider afterRestart = Mvx.IocConstruct<UserCredentialsManager>();
                Assert.Equal("anna-reads", afterRestart.GetCredentials("anna").Password);
                Assert.Equal("boris-reads", afterRestart.GetCredentials("boris").Password);
                // An unknown user gives null, not an exception.
                Assert.Null(afterRestart.GetCredentials("clara"));

                Mvx.Resolve<IUserCredentialsManager>().RemoveCredentials("anna");
                // The separate instance also sees the removal, so it reads the saved state at each
                // call.
                Assert.Null(afterRestart.GetCredentials("anna"));
                Assert.NotNull(afterRestart.GetCredentials("boris"));
            }
        }

        [Fact]
        public void EnvironmentLaysOutItsFilesUnderThePersonalFolderAndClearsThem()
        {
            using (var app = new AppServices(_server))
            {
                // The settings point the app at the test server's address.
                Assert.Equal(_server.Address, Mvx.Resolve<IAppSettings>().ServiceUri);
                Assert.True(File.Exists(Path.Combine(app.PersonalFolder, "cache.db")));
                var bundle = Path.Combine(app.PersonalFolder, "bundles", "l1.pelteno");
                var cover = Path.Combine(app.PersonalFolder, "cache", "c1.png");
                File.WriteAllText(bundle, "bundle");
                File.WriteAllText(cover, "cover");

                // Clear removes the bundle and cover files but keeps the cache database.
                Mvx.Resolve<IStandaloneAppEnvironment>().Clear();

                Assert.False(File.Exists(bundle));
                Assert.False(File.Exists(cover));
                Assert.True(File.Exists(Path.Combine(app.PersonalFolder, "cache.db")));
            }
        }

        [Fact]
        public void CoversAndBundleFilesLandInTheirCaches()
        {
            using (var app = new AppServices(_server))
            {
                var covers = Mvx.Resolve<IImageFileCache>();
                covers.Save("c1.png", new MemoryStream(new byte[] { 1, 2, 3, 4 }));
                // Saving under an existing name replaces the file: the second, one-byte write
                // leaves none of the four earlier bytes.
                covers.Save("c1.png", new MemoryStream(new byte[] { 5 }));
                Assert.Equal(new byte[] { 5 }, File.ReadAllBytes(Path.Combine(app.PersonalFolder, "cache", "c1.png")));

                // Bundle files go under bundles/ in the personal folder, and covers go under
                // cache/.
                Mvx.Resolve<IBundleFileCache>().Save("l1.pelteno", new MemoryStream(Encoding.UTF8.GetBytes("PK")));
                Assert.True(File.Exists(Path.Combine(app.PersonalFolder, "bundles", "l1.pelteno")));
                using (var read = new StreamReader(Mvx.Resolve<IBundleFileCache>().Read("l1.pelteno")))
                {
                    Assert.Equal("PK", read.ReadToEnd());
                }
            }
        }

        [Fact]
        public async Task BundleManagerOpensALocalZipBundleAndReadsAFile()
        {
            using (var app = new AppServices(_server))
            using (var book = new TestBundle(new Dictionary<string, string> { ["data/index.html"] = "<p>one</p>" }))
            {
                var reader = Mvx.Resolve<IBundleContentReader>();

                // The reader resolves the azbundle address through the app's registered bundle
                // services and returns the stream of the file inside the zip.
                var content = await reader.ReadContent("azbundle://" + book.BundlePath + "/index.html");

                Assert.Equal("<p>one</p>", new StreamReader(content).ReadToEnd());
            }
        }

        [Fact]
        public async Task DownloadRunsUntilTheLicenceServerRefusesItsSignature()
        {
            using (var app = new AppServices(_server).WithCollection())
            {
                // The cast gives access to the events of the standalone session.
                var session = (StandaloneBundleDownloadSession)Mvx.Resolve<IBundleDownloadSessionFactory>().Create();
                var events = new List<string>();
                session.VersionSelected += (s, e) =>
                {
                    events.Add("version " + e.Version);
                    // The handler cancels as soon as a version is chosen; the events list then
                    // shows that signature, torrent and download start were never reached.
                    session.CancelDownload();
                };
                session.SignatureReceived += (s, e) => events.Add("signature");
                session.TorrentReceived += (s, e) => events.Add("torrent");
                session.BundleDownloadingStarted += (s, e) => events.Add("started");

                // Start is expected to end in HttpForbiddenException when the licence server
                // refuses.
                await Assert.ThrowsAsync<HttpForbiddenException>(() => session.Start("s1", "l1", "c1", "SFW_K1"));

                Assert.Equal(new[] { "version 1.1" }, events);
                using (var cache = app.Cache())
                {
                    // A refused download saves no bundle row and leaves the bundles folder empty.
                    Assert.Null(cache.GetBundle("s1", "l1", "c1"));
                }
                Assert.Empty(Directory.GetFiles(Path.Combine(app.PersonalFolder, "bundles")));
            }
        }

        [Fact]
        public async Task BindAndUnbindReachTheLicenceServerAndReportItsRefusal()
        {
            using (var app = new AppServices(_server).WithCollection())
            using (var cache = app.Cache())
            {
                // Both calls reach the licence server and surface its refusal as
                // HttpForbiddenException.
                await Assert.ThrowsAsync<HttpForbiddenException>(() => Mvx.Resolve<IStandaloneBundleManager>().Bind(cache, "s1", "l1", "c1"));
                await Assert.ThrowsAsync<HttpForbiddenException>(() => Mvx.Resolve<IStandaloneBundleManager>().Unbind(cache, "s1", "l1", "c1"));

                var lease = cache.GetLease("s1", "l1");
                // After the refusals, the lease has neither a licence nor a key serial recorded.
                Assert.Null(lease.License);
                Assert.Null(lease.KeySN);
            }
        }

        [Fact]
        public async Task DeleteRemovesADownloadedBundlesFileAndRow()
        {
            using (var app = new AppServices(_server).WithCollection())
            using (var cache = app.Cache())
            {
                // A bundle row and its file are made by hand; MapPath turns the stored relative
                // path into the file under the personal folder.
                cache.SaveBundle("s1", "l1", "c1", new Version(1, 1), new byte[] { 9 }, "b2", "b2", "http://x/b2", "bundles/l1.pelteno", "c1b2", "SFW_K1");
                var file = Mvx.Resolve<IStandaloneAppEnvironment>().MapPath("bundles/l1.pelteno");
                File.WriteAllText(file, "PELTENO");

                // Delete removes both the file and the row, so a second Delete finds no cached
                // bundle and throws.
                await Mvx.Resolve<IStandaloneBundleManager>().Delete(cache, "s1", "l1", "c1");

                Assert.False(File.Exists(file));
                Assert.Null(cache.GetBundle("s1", "l1", "c1"));
                await Assert.ThrowsAsync<CachedBundleNotFoundException>(() => Mvx.Resolve<IStandaloneBundleManager>().Delete(cache, "s1", "l1", "c1"));
            }
        }

        [Fact]
        public void DeviceDataIsTheSameAtEveryStart()
        {
            using (var app = new AppServices(_server))
            {
                // Because the expected text is fixed, the data must come out identical at every
                // start.
                var data = Mvx.Resolve<IDeviceInfoProvider>().GetData();

                Assert.Equal("ffffffff-8b42-b572-ffff-ffff99d603a9", Encoding.UTF8.GetString(data));
            }
        }
    }
}
