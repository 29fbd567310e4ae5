/*
 * Runs a single bundle download for one content item from start to finish. Start reads the cached
 * lease, asks the provider for versions and takes the highest one. It then gets a signature,
 * fetches torrent data and parses it for a direct URL, and downloads that URL to a file in the
 * bundles directory with a WebClient. The identifiers, version, signature and paths that Start
 * records in fields are read again by OnDownloadCompleted. That handler either saves the bundle to
 * the cache or deletes it through the bundle manager. Each stage raises an event so listeners can
 * follow the session.
 */
#region using

using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Client.BundleServices.Android.Classes.BundleDownload;
using Client.BundleServices.Portable.Interfaces;
using Client.BundleServices.Portable.Interfaces.BundleDownload;
using Client.Core.Portable.Interfaces;
using Client.Core.Portable.Interfaces.Cache;
using Client.Core.Portable.Interfaces.Cache.Entities;
using Client.DataProviders.Portable.Interfaces;
using Client.Standalone.DataProviders.Portable.Interfaces;
using Client.Standalone.DataProviders.Portable.Models;
using Portable.Localization;

#endregion

namespace Client.BundleServices.Android.Classes
{
    public class StandaloneBundleDownloadSession : IBundleDownloadSession
    {
        private readonly ICacheContextFactory _cacheContextFactory;
        private readonly IV10RestApiBundleProvider _bundleProvider;
        private readonly IStandaloneAppEnvironment _appEnvironment;
        private readonly ILeaseProvider _leaseProvider;
        private readonly ITorrentParser _torrentParser;
        private readonly IStandaloneBundleManager _bundleManager;
        /// <summary>
        /// Set only when Start reaches the download step, so it stays null before that, and it is
        /// disposed in OnDownloadCompleted.
        /// </summary>
        private WebClient _webClient;

        /// <summary>
        /// These values are recorded during Start and read back in OnDownloadCompleted, so the
        /// completion handler depends on Start having filled them.
        /// </summary>
        private string _leaseId;
        private string _subscriptionId;
        private string _deviceSn;
        private string _contentItemId;
        private byte[] _signature;

        private string _bundleId;
        private string _bundleSourceUrl;
        private string _bundleName;
        private string _localPath;
        private V10FileVersion _version;

        public StandaloneBundleDownloadSession(ITorrentParser torrentParser, ICacheContextFactory cacheContextFactory,
            IStandaloneAppEnvironment appEnvironment, IV10RestApiBundleProvider bundleProvider,
            IStandaloneBundleManager bundleManager, ILeaseProvider leaseProvider)
        {
            _torrentParser = torrentParser;
            _cacheContextFactory = cacheContextFactory;
            _appEnvironment = appEnvironment;
            _bundleProvider = bundleProvider;
            _bundleManager = bundleManager;
            _leaseProvider = leaseProvider;
        }

        /// <summary>
        /// Each await runs in order and relies on the previous result. If any provider call throws,
        /// the exception reaches the caller before any download begins.
        /// </summary>
        public async Task Start(string subscriptionId, string leaseId, string contentItemId, string deviceSn)
        {
            _subscriptionId = subscriptionId;
            _leaseId = leaseId;
            _contentItemId = contentItemId;

            ICachedLease lease;
            ICachedContentItem cachedContentItem;

            // The cache context is only needed for these two reads and is disposed before any
            // network call.
            using (var c = _cacheContextFactory.Create())
            {
                lease = c.GetLeaseForContentItem(contentItemId);
                cachedContentItem = c.GetContentItem(contentItemId);
            }

            _deviceSn = deviceSn;

            var versions = await _bundleProvider.GetVersions(subscriptionId, leaseId, contentItemId);

            // Versions are compared as Version objects, so 1.10 ranks above 1.2. If the provider
            // returns an empty list, First throws InvalidOperationException and Start stops here.
            _version = versions.OrderByDescending(v => v.Version).First();

            Trace.WriteLine($"Downloading version {_version.VersionMajor}.{_version.VersionMinor}");

            OnVersionSelected(_version.Version);

            // because for Demo we have to insert data manually - signature and ticket are different from the live subscriptions

            if (_deviceSn == "DEMO")
            {
                // On the demo path the signature is built from a device ticket for the serial, a
                // lease ticket from the cached lease's own ids, and the version hash.
                var keyTicket = await _leaseProvider.GetDeviceTicket(_deviceSn);

                var leaseTicket =
                    await _leaseProvider.GetLeaseTicket(lease.SubscriptionId, lease.Id);

                _signature =
                    await _bundleProvider.GetSignatureData(_version.Hash, keyTicket, leaseTicket, _deviceSn,
                        contentItemId);
            }
            else
            {
                // On the live path the signature is looked up by subscription, lease, content item
                // and the selected version number.
                _signature = await _bundleProvider.GetSignatureData(subscriptionId, leaseId, contentItemId,
                    _version.Version);
            }

            OnSignatureReceived(_signature);

            var torrentData = await _bundleProvider.GetTorrentData(subscriptionId, leaseId, contentItemId,
                _version.Version);

            OnTorrentReceived(torrentData);

            // The torrent bytes are decoded as UTF-8 text because the parser takes a string.
            var torrentDataText = Encoding.UTF8.GetString(torrentData);

            var parseResult = _torrentParser.GetDirectUrl(torrentDataText);

            OnTorrentParsed(parseResult.BundleId, parseResult.Url);

            _bundleId = parseResult.BundleId;
            _bundleSourceUrl = parseResult.Url;
            // The bundle name is taken from the parsed bundle id, since the torrent supplies no
            // separate name.
            _bundleName = parseResult.BundleId;

            // Dashes are removed after interpolation, so a lease id "ab-12-cd" gives the file name
            // "ab12cd.pelteno".
            var fileName = $"{_leaseId}.pelteno".Replace("-", "");

            // _localPath is the unmapped path that is later stored in the cache.
            _localPath = Path.Combine(_appEnvironment.BundlesDirectoryPath, fileName);

            // filePath, the result of MapPath, is where the bytes are actually written.
            var filePath = _appEnvironment.MapPath(_localPath);

            OnBundleDownloadingStarted();

            _webClient = new WebClient();

            // Both handlers are attached before the download starts so that no progress or
            // completion event is missed.
            _webClient.DownloadProgressChanged += DownloadProgressChanged;

            _webClient.DownloadFileCompleted += OnDownloadCompleted;

            // If the download is canceled or fails, the awaited task also ends canceled or
            // faulted, so callers of Start see that outcome as well as the events.
            await _webClient.DownloadFileTaskAsync(parseResult.Url, filePath);
        }

        public void CancelDownload()
        {
            // The null check covers a cancel request made before Start has created the client. A
            // cancel makes the completion handler take its delete branch.
            _webClient?.CancelAsync();
        }

        private void OnDownloadCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // Detaching both handlers and disposing the client means this session gets no further
            // events from it.
            _webClient.DownloadProgressChanged -= DownloadProgressChanged;
            _webClient.DownloadFileCompleted -= OnDownloadCompleted;
            _webClient.Dispose();

            using (var context = _cacheContextFactory.Create())
            {
                // The bundle is saved only when the download was neither canceled nor ended with
                // an error; every other outcome is cleaned up.
                if (!e.Cancelled && e.Error == null)
                {
                    // Saves the session's collected metadata together with the relative _localPath
                    // rather than the mapped file path.
                    context.SaveBundle(_subscriptionId, _leaseId, _contentItemId, _version.Version, _signature, _bundleId,
                        _bundleName, _bundleSourceUrl, _localPath, null, _deviceSn);

                    OnBundleDownloadingCompleted();
                }
                else
                {
                    // Deleting through the bundle manager uses the same open context, so the
                    // cleanup shares the completion handler's cache scope.
                    _bundleManager.Delete(context, _subscriptionId, _leaseId, _contentItemId);

                    OnBundleDownloadingCanceled();
                }
            }
        }

        private void DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // Progress is a fraction of the total, so 512 of 2048 bytes reports 0.25.
            OnBundleDownloadingProgress((float)e.BytesReceived / e.TotalBytesToReceive);
        }


        #region IBundleDownloadSession

        protected void OnLicenseReceived(byte[] license)
        {
            // Each On method raises its event through a null-conditional call, so raising it with
            // no subscribers does nothing.
            LicenseReceived?.Invoke(this,
                new LicenseReceivedEventArgs()
                {
                    License = license
                });
        }

        public event EventHandler<LicenseReceivedEventArgs> LicenseReceived;

        protected void OnSignatureReceived(byte[] signature)
        {
            SignatureReceived?.Invoke(this,
                new SignatureReceivedEventArgs()
                {
                    Signature = signature
                });
        }

        public event EventHandler<SignatureReceivedEventArgs> SignatureReceived;

        protected void OnTorrentReceived(byte[] data)
        {
            TorrentReceived?.Invoke(this,
                new TorrentReceivedEventArgs()
                {
                    Data = data
                });
        }

        public event EventHandler<TorrentReceivedEventArgs> TorrentReceived;

        protected void OnDeviceBound(string deviceSn)
        {
            DeviceBound?.Invoke(this,
                new DeviceBoundEventArgs()
                {
                    DeviceSn = deviceSn
                });
        }

        public event EventHandler<DeviceBoundEventArgs> DeviceBound;

        protected void OnVersionSelected(Version version)
        {
            VersionSelected?.Invoke(this,
                new VersionSelectedEventArgs()
                {
                    Version = version
                });
        }

        public event EventHandler<VersionSelectedEventArgs> VersionSelected;

        protected void OnBundleDownloadingStarted()
        {
            BundleDownloadingStarted?.Invoke(this,
                new BundleDownloadingStartedEventArgs());
        }

        public event EventHandler BundleDownloadingCanceled;

        protected void OnBundleDownloadingCanceled()
        {
            BundleDownloadingCanceled?.Invoke(this, new EventArgs());
        }

        public event EventHandler<BundleDownloadingStartedEventArgs> BundleDownloadingStarted;

        protected void OnBundleDownloadingCompleted()
        {
            // Listeners receive the relative _localPath, the same value stored in the cache, not
            // the mapped file path.
            BundleDownloadingCompleted?.Invoke(this,
                new BundleDownloadingCompletedEventArgs()
                {
                    LocalPath = _localPath
                });
        }

        public event EventHandler<BundleDownloadingCompletedEventArgs> BundleDownloadingCompleted;

        protected void OnBundleDownloadingProgress(float progress)
        {
            BundleDownloadingProgress?.Invoke(this,
                new BundleDownloadingProgressEventArgs()
                {
                    Progress = progress
                });
        }

        public event EventHandler<BundleDownloadingProgressEventArgs> BundleDownloadingProgress;
        #endregion

        #region ITorrentArgsReceiver

        /// <summary>
        /// Passes the parsed bundle id and direct download URL to listeners before those values are
        /// stored in fields.
        /// </summary>
        protected void OnTorrentParsed(string bundleId, string directUrl)
        {
            TorrentParsed?.Invoke(this,
                new TorrentParsedEventArgs()
                {
                    DirectUrl = directUrl,
                    BundleId = bundleId
                });
        }

        public event EventHandler<TorrentParsedEventArgs> TorrentParsed;

        #endregion
    }
}
