/*
 * Event data holding the bytes of a received signature.
 */
using System;

namespace Client.BundleServices.Android.Classes.BundleDownload
{
    public class SignatureReceivedEventArgs : EventArgs
    {
        public byte[] Signature { get; set; }
    }
}
