/*
 * Checks that torrent data fetched for subscription s1, lease l1 and item c1 at version 1.1 parses
 * into bundle id b2 and a direct address on the test server, and that the address really serves
 * bytes.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using Client.Core.Portable.Interfaces;
using Client.Standalone.DataProviders.Portable.Interfaces;
using Client.Tests.Support;
using Xunit;

namespace Client.Tests.Bundles
{
    public class TorrentParserTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture _server;

        public TorrentParserTests(ServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public async Task TorrentFromTheServerGivesTheBundleIdAndItsDirectAddress()
        {
            // The services are resolved from the Mvx container once the app is signed in, and the
            // using block disposes the app afterwards.
            using (new AppServices(_server).SignedIn())
            {
                var bundles = Mvx.Resolve<IV10RestApiBundleProvider>();
                var torrent = Encoding.UTF8.GetString(await bundles.GetTorrentData("s1", "l1", "c1", new Version(1, 1)));

                var result = Mvx.Resolve<ITorrentParser>().GetDirectUrl(torrent);

                Assert.Equal("b2", result.BundleId);
                Assert.Equal(_server.Address + "/bundles/c1/b2", result.Url);
                // A plain HttpClient fetch shows the parsed address works outside the app.
                Assert.NotEmpty(await new HttpClient().GetByteArrayAsync(result.Url));
            }
        }
    }
}
