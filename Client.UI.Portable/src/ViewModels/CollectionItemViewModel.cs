/*
 * Holds the state of one collection item and drives its open, download, delete, bind, unbind and
 * cancel commands through the bundle manager. Each command's CanExecute reads an IsCan… property,
 * and all of them depend on IsCan: the item is not locked, no bind, unbind, delete or
 * download-preparation is running, and no download is in progress. Setters of those inputs call
 * RaiseIsProcessChanged or RaiseIsCanChanged, which re-announce the derived flags and re-query
 * every command. Open and Download bind the item first when it is unbound, and binding decides
 * IsLocked. Download hands its callbacks to the manager, which moves the item from preparing to
 * downloading to finished or canceled.
 */
using System;
using System.Threading.Tasks;
using Client.BundleServices.Portable.Helpers;
using Client.BundleServices.Portable.Interfaces;
using Client.BundleServices.Portable.Interfaces.BundleDownload;
using Client.Core.Portable.Interfaces.Cache;
using Client.UI.Portable.Enums;
using Client.UI.Portable.Interfaces;
using Cirrious.MvvmCross.ViewModels;
using Portable.Core.Models;
using Portable.Localization;

namespace Client.UI.Portable.ViewModels
{
    /// <summary>
    /// Passes itself to the bundle manager's Download as the first argument and raises
    /// BundleDownloadCanceled from CancelDownload.
    /// </summary>
    public class CollectionItemViewModel : BaseViewModel, IBundleDownloadCanceledEventSource
    {
        private readonly IStandaloneBundleManager _bundleManager;
        private readonly INavigator _navigator;
        private readonly ICacheContextFactory _cacheContextFactory;

        public CollectionItemViewModel(
            INavigator navigator,
            IStandaloneBundleManager bundleManager,
            ICacheContextFactory cacheContextFactory
            )
        {
            _navigator = navigator;
            _bundleManager = bundleManager;
            _cacheContextFactory = cacheContextFactory;

            // Each CanExecute delegate just returns the matching IsCan… property, so
            // RaiseCommandsCanExecuteChanged is what refreshes the buttons.
            OpenCommand = new MvxCommand(Open, CanOpen);
            DownloadCommand = new MvxCommand(Download, CanDownload);
            DeleteCommand = new MvxCommand(Delete, CanDelete);
            CancelDownloadCommand = new MvxCommand(CancelDownload, CanCancelDownload);
            BindCommand = new MvxCommand(Bind, CanBind);
            UnbindCommand = new MvxCommand(Unbind, CanUnbind);
        }

        #region Simple properties

        /// <summary>
        /// SubscriptionId, LeaseId and DeviceSn raise no notifications; they are the keys sent to
        /// each bundle manager call, and binding or unbinding rewrites DeviceSn and LeaseId.
        /// </summary>
        public string SubscriptionId { get; set; }

        public string LeaseId { get; set; }

        public string DeviceSn { get; set; }

        string _id;
        public string Id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChanged(() => Id);
            }
        }

        string _title;
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        byte[] _coverImage;
        public byte[] CoverImage
        {
            get { return _coverImage; }
            set
            {
                _coverImage = value;
                RaisePropertyChanged(() => CoverImage);
            }
        }

        string[] _authors;
        public string[] Authors
        {
            get { return _authors; }
            set
            {
                _authors = value;
                RaisePropertyChanged(() => Authors);
                // AuthorsJoined is computed from Authors, so it must be re-announced here.
                RaisePropertyChanged(() => AuthorsJoined);
            }
        }

        bool _isDemo;
        public bool IsDemo
        {
            get { return _isDemo; }
            set
            {
                _isDemo = value;
                RaisePropertyChanged(() => IsDemo);
                // The IsLocked getter reads IsDemo, so its value can change here without its own
                // setter running.
                RaisePropertyChanged(() => IsLocked);

                // IsCanBind and IsCanUnbind both test IsDemo.
                BindCommand.RaiseCanExecuteChanged();
                UnbindCommand.RaiseCanExecuteChanged();
            }
        }

        bool _isLocked;
        public bool IsLocked
        {
            // A demo item never reports locked, whatever the last bind stored: _isLocked true with
            // IsDemo true reads as false.
            get { return _isLocked && !IsDemo; }
            set
            {
                _isLocked = value;
                RaisePropertyChanged(() => IsLocked);

                // IsLocked is an input to IsCan, so every availability flag and command state must
                // be refreshed.
                RaiseIsCanChanged();
            }
        }

        /// <summary>
        /// Re-announces every property built on IsCan and re-queries all six commands; setters of
        /// any IsCan input call it.
        /// </summary>
        public void RaiseIsCanChanged()
        {
            RaisePropertyChanged(() => IsCan);
            RaisePropertyChanged(() => IsCanDownload);
            RaisePropertyChanged(() => IsCanCancelDownload);
            RaisePropertyChanged(() => IsCanOpen);
            RaisePropertyChanged(() => IsCanBind);
            RaisePropertyChanged(() => IsCanUnbind);
            RaisePropertyChanged(() => IsCanDelete);
            RaisePropertyChanged(() => IsCanAction);

            RaiseCommandsCanExecuteChanged();
        }

        public string AuthorsJoined
        {
            get
            {
                if (Authors != null)
                {
                    // Joins with a bare comma, so { "A", "B" } becomes "A,B"; an empty array gives
                    // an empty string and a null array gives null.
                    return string.Join(",", Authors);
                }
                return null;
            }
        }

        #endregion

        public MvxCommand OpenCommand { get; set; }

        public bool IsCanOpen
        {
            get
            {
                // Opening needs a local copy and a bound lease, on top of the general IsCan rule.
                return IsCan && IsDownloaded && IsBound;
            }
        }

        bool CanOpen()
        {
            return IsCanOpen;
        }

        /// <summary>
        /// Binds first when needed. A failed bind has already been reported by BindInternal and
        /// stops here, and a bind that leaves the item locked opens nothing without any message.
        /// </summary>
        async void Open()
        {
            bool result = true;
            if (!IsBound)
            {
                result = await BindInternal();
            }

            if (result)
            {
                if (!IsLocked)
                {
                    try
                    {
                        // The content URI is derived from the item Id alone.
                        var url = BundleUriHelper.BundleUriForService(Id);
                        await _navigator.Navigate(url, Target.NewTab);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex, ErrorMessages.AtContentOpening);
                    }
                }
            }
        }

        #region Download

        private bool _isDownloaded;
        public bool IsDownloaded
        {
            get { return _isDownloaded; }
            set
            {
                _isDownloaded = value;
                RaisePropertyChanged(() => IsDownloaded);
                // IsDownloaded feeds the download, bind, unbind, delete and action flags, so each
                // is re-announced.
                RaisePropertyChanged(() => IsCanDownload);
                RaisePropertyChanged(() => IsCanBind);
                RaisePropertyChanged(() => IsCanUnbind);
                RaisePropertyChanged(() => IsCanDelete);
                RaisePropertyChanged(() => IsCanAction);
            }
        }

        public bool IsCanDownload
        {
            get
            {
                return IsCan && !IsDownloaded;
            }
        }

        bool CanDownload()
        {
            return IsCanDownload;
        }

        /// <summary>
        /// Follows the same bind-then-check-lock sequence as Open before asking the manager to
        /// fetch the bundle.
        /// </summary>
        async void Download()
        {
            bool result = true;
            if (!IsBound)
            {
                result = await BindInternal();
            }

            if (result)
            {
                if (!IsLocked)
                {
                    try
                    {
                        // Marks the item busy before the await, which makes IsCan false and
                        // disables the other commands until the started callback switches to
                        // IsDownloadProcess.
                        IsPreparingDownloadProcess = true;
                        await
                            _bundleManager.Download(this, SubscriptionId, LeaseId, Id, DeviceSn, OnBundleDownloadingStarted, OnBundleDownloadingCompleted, OnBundleDownloadingProgress, OnBundleDownloadingCanceled);
                    }
                    catch (Exception ex)
                    {
                        // Resets the progress flags as not done, which also drops the local
                        // binding of a demo item.
                        EndDownloadProgress(false);
                        HandleError(ex, ErrorMessages.AtBundleDownloading);
                    }
                }
            }
        }

        /// <summary>
        /// Called by the bundle manager when the download finishes; it records the item as
        /// downloaded.
        /// </summary>
        void OnBundleDownloadingCompleted(object sender, BundleDownloadingCompletedEventArgs eventArgs)
        {
            EndDownloadProgress(true);
        }

        /// <summary>
        /// Called by the bundle manager on cancellation; the item stays not downloaded.
        /// </summary>
        void OnBundleDownloadingCanceled(object sender, EventArgs e)
        {
            EndDownloadProgress(false);
        }

        void OnBundleDownloadingProgress(object sender, BundleDownloadingProgressEventArgs e)
        {
            // Progress is stored as a fraction; DownloadProgressPercent scales it for display.
            DownloadProgress = e.Progress;
        }

        void OnBundleDownloadingStarted(object sender, BundleDownloadingStartedEventArgs e)
        {
            // The manager's started callback ends the preparing phase and resets progress to zero.
            StartDownloadProgress();
        }

        public MvxCommand DownloadCommand { get; set; }

        #endregion

        #region Delete

        public MvxCommand DeleteCommand { get; set; }

        public bool IsCanDelete
        {
            get
            {
                return IsCan && IsDownloaded;
            }
        }

        bool CanDelete()
        {
            return IsCanDelete;
        }

        //Bundle deleting
        async void Delete()
        {
            // A bound non-demo item gives up its lease before deletion. The result is ignored, so
            // a failed unbind is reported and deletion still goes ahead.
            if (IsBound && !IsDemo)
            {
                await UnbindInternal();
            }

            try
            {
                IsDeleteProcess = true;

                // The cache context lives only for this call and is disposed after the manager
                // finishes.
                using (var cacheContext = _cacheContextFactory.Create())
                {
                    await _bundleManager.Delete(cacheContext, SubscriptionId, LeaseId, Id);
                }

                // Demo items skip the unbind call, so their bound flag is cleared here after the
                // bundle is removed.
                if (IsDemo)
                {
                    IsBound = false;
                }

                IsDownloaded = false;
            }
            catch (Exception ex)
            {
                HandleError(ex, ErrorMessages.AtBundleDeleting);
            }
            finally
            {
                // Runs on success and on failure, so the item never stays stuck in the deleting
                // state.
                IsDeleteProcess = false;
            }
        }

        bool _isDeleteProcess;
        public bool IsDeleteProcess
        {
            get { return _isDeleteProcess; }
            set
            {
                _isDeleteProcess = value;
                RaisePropertyChanged(() => IsDeleteProcess);
                RaiseIsProcessChanged();

                RaisePropertyChanged(() => IsCanDelete);
                RaisePropertyChanged(() => IsCanDownload);
            }
        }

        /// <summary>
        /// Makes bound controls re-run each CanExecute delegate after any change to their inputs.
        /// </summary>
        void RaiseCommandsCanExecuteChanged()
        {
            OpenCommand.RaiseCanExecuteChanged();
            BindCommand.RaiseCanExecuteChanged();
            UnbindCommand.RaiseCanExecuteChanged();
            CancelDownloadCommand.RaiseCanExecuteChanged();
            DownloadCommand.RaiseCanExecuteChanged();
            DeleteCommand.RaiseCanExecuteChanged();
        }

        #endregion

        #region Unbind

        public MvxCommand UnbindCommand { get; set; }

        public bool IsCanUnbind
        {
            get
            {
                // Demo items can never be unbound through this command.
                return IsCan && IsBound && !IsDemo;
            }
        }

        bool CanUnbind()
        {
            return IsCanUnbind;
        }

        /// <summary>
        /// Reports errors through HandleError and returns false instead of throwing, so Delete and
        /// the command wrapper can simply await it.
        /// </summary>
        async Task<bool> UnbindInternal()
        {
            try
            {
                IsUnbindProcess = true;

                using (var cacheContext = _cacheContextFactory.Create())
                {
                    var leaseId = await _bundleManager.Unbind(cacheContext, SubscriptionId, LeaseId, Id);
                    // The manager returns the lease id for later calls, and it replaces the stored
                    // one.
                    LeaseId = leaseId;
                }

                IsBound = false;
                return true;
            }
            catch (Exception ex)
            {
                HandleError(ex, ErrorMessages.AtBundleUnbinding);
                return false;
            }
            finally
            {
                IsUnbindProcess = false;
            }
        }

        async void Unbind()
        {
            // The command wrapper discards the success result; failures are already shown to the
            // user.
            await UnbindInternal();
        }

        #endregion

        #region Bind

        private bool _isBound;
        public bool IsBound
        {
            get { return _isBound; }
            set
            {
                _isBound = value;
                RaisePropertyChanged(() => IsBound);
                // Bound state feeds IsCanOpen, IsCanBind and IsCanUnbind, so all derived flags and
                // commands are refreshed.
                RaiseIsCanChanged();
            }
        }

        public bool IsCanBind
        {
            get
            {
                return IsCan && !IsBound && !IsDemo;
            }
        }

        public MvxCommand BindCommand { get; set; }

        bool CanBind()
        {
            return IsCanBind;
        }

        bool _isBindProcess;
        public bool IsBindProcess
        {
            get { return _isBindProcess; }
            set
            {
                _isBindProcess = value;
                RaisePropertyChanged(() => IsBindProcess);
                RaiseIsProcessChanged();
            }
        }

        async Task<bool> BindInternal()
        {
            try
            {
                IsBindProcess = true;

                using (var cacheContext = _cacheContextFactory.Create())
                {
                    var info = await _bundleManager.Bind(cacheContext, SubscriptionId, LeaseId, Id);
                    // The device serial comes from the bind result and is passed to later
                    // downloads.
                    DeviceSn = info.DeviceSerialNumber;

                    var subs = cacheContext.GetSubscription(SubscriptionId);
                    // The item is locked when the subscription's software key differs from the
                    // bound device serial. Demo items are never locked.
                    IsLocked = !IsDemo && (subs.SoftwareKeyId != DeviceSn);
                }

                // Set even when locked, so Open and Download check IsLocked after binding rather
                // than relying on the bind result.
                IsBound = true;
                return true;
            }
            catch (Exception ex)
            {
                HandleError(ex, ErrorMessages.AtBundleBinding);
                return false;
            }
            finally
            {
                // Clears the busy flag whether binding succeeded or not.
                IsBindProcess = false;
            }
        }

        async void Bind()
        {
            await BindInternal();
        }

        #endregion

        #region Unbind

        bool _isUnbindProcess;
        public bool IsUnbindProcess
        {
            get { return _isUnbindProcess; }
            set
            {
                _isUnbindProcess = value;
                RaisePropertyChanged(() => IsUnbindProcess);
                RaiseIsProcessChanged();
            }
        }

        #endregion

        #region Progress - downloading

        float _downloadProgress;
        public float DownloadProgress
        {
            get { return _downloadProgress; }
            set
            {
                _downloadProgress = value;
                RaisePropertyChanged(() => DownloadProgress);
                RaisePropertyChanged(() => DownloadProgressPercent);
            }
        }

        public int DownloadProgressPercent
        {
            get
            {
                // The cast truncates: progress 0.456 shows as 45, and 1.0 shows as 100.
                return (int)(_downloadProgress * 100);
            }
        }

        /// <summary>
        /// Raised only by CancelDownload, after the item's own state has been reset.
        /// </summary>
        public event EventHandler BundleDownloadCanceled;

        bool _isDownloadProcess;
        public bool IsDownloadProcess
        {
            get { return _isDownloadProcess; }
            set
            {
                _isDownloadProcess = value;

                // Does not refresh availability itself; StartDownloadProgress and
                // EndDownloadProgress call RaiseIsCanChanged after changing it.
                RaisePropertyChanged(() => IsDownloadProcess);
            }
        }

        bool _isPreparingDownloadProcess;
        public bool IsPreparingDownloadProcess
        {
            get { return _isPreparingDownloadProcess; }
            set
            {
                _isPreparingDownloadProcess = value;
                RaisePropertyChanged(() => IsPreparingDownloadProcess);
                RaiseIsProcessChanged();
            }
        }

        public void RaiseIsProcessChanged()
        {
            RaisePropertyChanged(() => IsProcess);
            RaiseIsCanChanged();
        }

        public bool IsCan
        {
            // An item is actionable only when it is unlocked, idle and not downloading.
            get { return !IsLocked && !IsProcess && !IsDownloadProcess; }
        }

        public bool IsProcess
        {
            // An active download is tracked separately in IsDownloadProcess, so
            // IsCanCancelDownload can require it while this stays false.
            get { return IsBindProcess || IsDeleteProcess || IsUnbindProcess || IsPreparingDownloadProcess; }
        }

        public bool IsCanAction
        {
            // IsDownloaded is not gated by IsCan, so a downloaded item counts as actionable even
            // while busy.
            get { return IsCanBind || IsCanUnbind || IsDownloaded; }
        }

        public void StartDownloadProgress()
        {
            // The item leaves the preparing state and enters the downloading state, so IsCan stays
            // false throughout.
            IsPreparingDownloadProcess = false;
            IsDownloadProcess = true;
            DownloadProgress = 0;
            RaiseIsCanChanged();
        }

        public void EndDownloadProgress(bool done)
        {
            IsPreparingDownloadProcess = false;
            IsDownloadProcess = false;
            // A failed or canceled download marks the item as not downloaded, even if an earlier
            // copy existed.
            IsDownloaded = done;
            // A demo item that does not finish loses its local binding: canceling a demo download
            // gives IsBound false and IsDownloaded false.
            if (IsDemo && !done)
            {
                IsBound = false;
            }

            RaiseIsCanChanged();
        }

        public MvxCommand CancelDownloadCommand { get; set; }

        public void CancelDownload()
        {
            // Resets the item state locally before notifying listeners, so the UI updates even
            // when nobody is subscribed.
            EndDownloadProgress(false);
            if (BundleDownloadCanceled != null)
            {
                BundleDownloadCanceled(this, new EventArgs());
            }
        }

        public bool CanCancelDownload()
        {
            return IsCanCancelDownload;
        }

        public bool IsCanCancelDownload
        {
            get
            {
                // Cancel is offered only while a download is running and no other operation is in
                // progress.
                return !IsLocked && !IsProcess && IsDownloadProcess;
            }
        }
        #endregion
    }
}
