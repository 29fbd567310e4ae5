/*
 * Event data holding one device serial number string.
 */
using System;

namespace Client.BundleServices.Android.Classes.BundleDownload
{
    public class DeviceBoundEventArgs : EventArgs
    {
        public string DeviceSn { get; set; }
    }
}
