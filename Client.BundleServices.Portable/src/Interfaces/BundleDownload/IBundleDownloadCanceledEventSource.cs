/*
 * Declares one event, without payload, for bundle-download cancellation listeners.
 */
using System;

namespace Client.BundleServices.Portable.Interfaces.BundleDownload
{
    public interface IBundleDownloadCanceledEventSource
    {
        event EventHandler BundleDownloadCanceled;
    }
}
