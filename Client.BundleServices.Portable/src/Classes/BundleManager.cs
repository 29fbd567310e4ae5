/*
 * Opens bundles by building each one from a request with a source, attribute serializer, cryptor
 * and key provider chosen by the request's type strings, and runs bundle downloads through a new
 * session per call. A dictionary keyed by each bundle's Request.BaseUri holds registered bundles.
 * Get, Clear and Close guard it with a static lock, and Close disposes a bundle before dropping
 * its entry. Download attaches the caller's callbacks and a cancel source to the session, awaits
 * it, then detaches them all.
 */
using Client.BundleServices.Portable.Interfaces;
using Client.BundleServices.Portable.Interfaces.BundleDownload;
using Client.Core.Portable.Models;
using Client.Security.Portable.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Client.BundleServices.Portable.Classes
{
    public class BundleManager : IBundleManager
    {
        #region Constructors

        public BundleManager(IBundleDownloadSessionFactory sessionFactory,
            IBundleSourceFactory sourceFactory,
            IKeyProviderFactory keyProviderFactory,
            ICryptorFactory cryptorFactory,
            IAttributeSerializerFactory serializerFactory)
        {
            _sessionFactory = sessionFactory;
            _sourceFactory = sourceFactory;
            _keyProviderFactory = keyProviderFactory;
            _cryptorFactory = cryptorFactory;
            _serializerFactory = serializerFactory;
        }

        #endregion

        #region Fields

        /// <summary>
        /// Static, so one lock is shared by every BundleManager instance even though each instance
        /// has its own dictionary.
        /// </summary>
        private static readonly Object Lock = new Object();
        private readonly IBundleSourceFactory _sourceFactory;
        private readonly ICryptorFactory _cryptorFactory;
        private readonly IKeyProviderFactory _keyProviderFactory;
        private readonly IAttributeSerializerFactory _serializerFactory;
        private readonly IBundleDownloadSessionFactory _sessionFactory;
        /// <summary>
        /// Keyed by Request.BaseUri with the default ordinal comparer, so URIs that differ only in
        /// letter case are separate entries.
        /// </summary>
        private readonly IDictionary<String, IBundle> _openedBundles = new Dictionary<String, IBundle>();

        #endregion

        #region Methods

        /// <summary>
        /// Keeps the first bundle registered for a BaseUri; a later bundle with the same key is
        /// skipped without an error.
        /// </summary>
        protected virtual void Add(IBundle bundle)
        {
            if (!_openedBundles.ContainsKey(bundle.Request.BaseUri))
            {
                _openedBundles.Add(bundle.Request.BaseUri, bundle);
            }
        }

        /// <summary>
        /// The bundle is built inside a thread-pool task, so an exception from any factory faults
        /// the returned task instead of throwing here. The new Bundle is not added to the
        /// opened-bundles dictionary.
        /// </summary>
        public virtual Task<IBundle> Open(BundleRequest request)
        {
            return Task<IBundle>.Factory.StartNew(() =>
            {
                var source = _sourceFactory.Create(request);
                var serializer = _serializerFactory.Resolve(request.AttributeSerializerType);
                var cryptor = _cryptorFactory.Create(request.CryptorType, 4096);
                var keyProvider = _keyProviderFactory.Create(request.KeyProviderType);
                return new Bundle(request, source, keyProvider, cryptor, serializer);
            });
        }

        /// <summary>
        /// Returns null rather than throwing when no bundle is registered under uri.
        /// </summary>
        protected IBundle Get(String uri)
        {
            lock (Lock)
            {
                return _openedBundles.ContainsKey(uri) ? _openedBundles[uri] : null;
            }
        }

        public void Clear()
        {
            lock (Lock)
            {
                _openedBundles.Clear();
            }
        }

        /// <summary>
        /// A null bundle is ignored. Dispose runs before the entry is removed and outside the lock,
        /// so a slow Dispose does not block other callers. Removing a BaseUri that was never
        /// registered does nothing.
        /// </summary>
        public void Close(IBundle bundle)
        {
            if (bundle != null)
            {
                bundle.Dispose();
                lock (Lock)
                {
                    _openedBundles.Remove(bundle.Request.BaseUri);
                }
            }
        }

        public async Task Download(IBundleDownloadCanceledEventSource canceledSource,
            String subscriptionId,
            String leaseId,
            String contentItemId,
            String deviceSn,
            EventHandler<BundleDownloadingStartedEventArgs> bundleDownloadingStartedCallback,
            EventHandler<BundleDownloadingCompletedEventArgs> bundleDownloadingCompletedCallback,
            EventHandler<BundleDownloadingProgressEventArgs> bundleDownloadingProgressCallback,
            EventHandler bundleDownloadingCanceledCallback)
        {
            var session = _sessionFactory.Create();
            // Links the caller's cancel source to this session. The delegate is kept in a variable
            // because the same instance is needed to unsubscribe it later.
            EventHandler cancelCallback = (o, e) => session.CancelDownload();
            canceledSource.BundleDownloadCanceled += cancelCallback;
            // Handlers are attached before Start so that events raised while the session starts
            // reach the caller.
            session.BundleDownloadingCanceled += bundleDownloadingCanceledCallback;
            session.BundleDownloadingStarted += bundleDownloadingStartedCallback;
            session.BundleDownloadingProgress += bundleDownloadingProgressCallback;
            session.BundleDownloadingCompleted += bundleDownloadingCompletedCallback;
            await session.Start(subscriptionId, leaseId, contentItemId, deviceSn);
            // Detaching stops later cancel events from calling CancelDownload on this finished
            // session, and the source no longer references it.
            canceledSource.BundleDownloadCanceled -= cancelCallback;
            session.BundleDownloadingCanceled -= bundleDownloadingCanceledCallback;
            session.BundleDownloadingStarted -= bundleDownloadingStartedCallback;
            session.BundleDownloadingProgress -= bundleDownloadingProgressCallback;
            session.BundleDownloadingCompleted -= bundleDownloadingCompletedCallback;
        }
        
        #endregion
    }
}
