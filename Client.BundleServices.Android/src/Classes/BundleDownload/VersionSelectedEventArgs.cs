/*
 * Event data holding one selected System.Version value.
 */
using System;

namespace Client.BundleServices.Android.Classes.BundleDownload
{
    public class VersionSelectedEventArgs : EventArgs
    {
        public Version Version { get; set; }
    }
}
