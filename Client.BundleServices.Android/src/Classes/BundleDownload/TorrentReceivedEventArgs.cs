/*
 * Event data holding the raw bytes of a received torrent.
 */
using System;

namespace Client.BundleServices.Android.Classes.BundleDownload
{
    public class TorrentReceivedEventArgs : EventArgs
    {
        public byte[] Data { get; set; }
    }
}
