/*
 * Event data holding a direct address and a bundle id.
 */
using System;

namespace Client.BundleServices.Android.Classes.BundleDownload
{
    public class TorrentParsedEventArgs : EventArgs
    {
        public string DirectUrl { get; set; }

        public string BundleId { get; set; }
    }
}
