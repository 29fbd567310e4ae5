using Client.BundleServices.Portable.Classes;
using Xunit;

namespace Client.Tests.Bundles
{
    public class TorrentParserTests
    {
        [Fact]
        public void TorrentGivesTheBundleIdAndItsDirectAddress()
        {
            var url = "http://127.0.0.1:5000/bundles/7/bündel-2";
            var torrent = "d4:infod6:lengthi2048e4:name9:bündel-2e8:url-list" + System.Text.Encoding.UTF8.GetByteCount(url) + ":" + url + "e";

            var result = new TorrentParser().GetDirectUrl(torrent);

            Assert.Equal("bündel-2", result.BundleId);
            Assert.Equal(url, result.Url);
        }
    }
}
