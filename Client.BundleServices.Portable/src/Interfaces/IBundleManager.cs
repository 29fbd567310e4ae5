/*
 * Contract for opening and closing bundles and for downloading one with progress callbacks. In
 * BundleManager, Open builds a bundle asynchronously and Close disposes a bundle and drops its
 * registered entry. Clear drops every entry, and Download completes when its session finishes.
 */
using Client.BundleServices.Portable.Interfaces.BundleDownload;
using Client.Core.Portable.Models;
using System;
using System.Threading.Tasks;

namespace Client.BundleServices.Portable.Interfaces
{
    public interface IBundleManager
    {
        Task<IBundle> Open(BundleRequest request);

        void Clear();

        void Close(IBundle bundle);

        Task Download(IBundleDownloadCanceledEventSource canceledSource,
            String subscriptionId,
            String leaseId,
            String contentItemId,
            String deviceSn,
            EventHandler<BundleDownloadingStartedEventArgs> bundleDownloadingStartedCallback,
            EventHandler<BundleDownloadingCompletedEventArgs> bundleDownloadingCompletedCallback,
            EventHandler<BundleDownloadingProgressEventArgs> bundleDownloadingProgressCallback,
            EventHandler bundleDownloadingCanceledCallback);
    }
}
