using System;

namespace Client.BundleServices.Portable.Interfaces.BundleDownload
{
    /// <summary>
    /// Represents a download progress event args.
    /// </summary>
    public class BundleDownloadingProgressEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets a progress data.
        /// </summary>
        public float Progress { get; set; }
    }
}
