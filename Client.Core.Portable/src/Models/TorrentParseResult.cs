namespace Client.Core.Portable.Models
{
    public class TorrentParseResult
    {
        public string BundleId { get; set; }
        public string Url { get; set; }
    }
}
