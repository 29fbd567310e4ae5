/*
 * Event data holding the bytes of a received license.
 */
using System;

namespace Client.BundleServices.Android.Classes.BundleDownload
{
    public class LicenseReceivedEventArgs : EventArgs
    {
        public byte[] License { get; set; }
    }
}
