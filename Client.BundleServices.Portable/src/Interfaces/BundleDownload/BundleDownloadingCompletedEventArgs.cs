using System;

namespace Client.BundleServices.Portable.Interfaces.BundleDownload
{
    /// <summary>
    /// Represents a download completion event args.
    /// </summary>
    public class BundleDownloadingCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets a local path.
        /// </summary>
        public string LocalPath { get; set; }
    }
}
