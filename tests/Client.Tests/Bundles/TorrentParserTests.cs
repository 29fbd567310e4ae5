using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Client.BundleServices.Portable.Classes;
using Client.Standalone.DataProviders.Portable.Classes;
using Client.Tests.Rest;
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
            var bundles = new V10RestApiBundleProvider(new RestClients(_server).SignedIn().Api);
            var torrent = Encoding.UTF8.GetString(await bundles.GetTorrentData("s1", "l1", "c1", new Version(1, 1)));

            var result = new TorrentParser().GetDirectUrl(torrent);

            Assert.Equal("b2", result.BundleId);
            Assert.Equal(_server.Address + "/bundles/c1/b2", result.Url);
            Assert.NotEmpty(await new HttpClient().GetByteArrayAsync(result.Url));
        }
    }
}
