/*
 * Event data for the start of a bundle download; it carries no fields.
 */
using System;

namespace Client.BundleServices.Portable.Interfaces.BundleDownload
{
    public class BundleDownloadingStartedEventArgs : EventArgs
    {
    }
}
