using Client.Core.Portable.Models;

namespace Client.Core.Portable.Interfaces
{
    public interface ITorrentParser
    {
        TorrentParseResult GetDirectUrl(string torrent);
    }
}
