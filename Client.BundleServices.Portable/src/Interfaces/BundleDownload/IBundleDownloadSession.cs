/*
 * Contract for one bundle download session: Start takes the subscription, lease, content item and
 * deviceSn identifiers, and the session reports through four events, the canceled one carrying no
 * arguments.
 */
using System;
using System.Threading.Tasks;

namespace Client.BundleServices.Portable.Interfaces.BundleDownload
{
    public interface IBundleDownloadSession
    {
        Task Start(string subscriptionId, string leaseId, string contentItemId,string deviceSn);
        void CancelDownload();

        event EventHandler<BundleDownloadingStartedEventArgs> BundleDownloadingStarted;
        event EventHandler<BundleDownloadingCompletedEventArgs> BundleDownloadingCompleted;
        event EventHandler<BundleDownloadingProgressEventArgs> BundleDownloadingProgress;
        event EventHandler BundleDownloadingCanceled;
    }
}
