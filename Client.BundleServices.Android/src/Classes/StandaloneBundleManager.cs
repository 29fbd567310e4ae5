/*
 * Opens bundles either straight from zip sources or from the local cache, and registers each
 * opened bundle with the base manager so a later request with the same base URI reuses it. For
 * cached bundles, the cache context resolves content item, current lease, subscription and bundle
 * record in turn; the bundle is opened through the base class and then given a master key, either
 * from a software key service or, for demo bundles, from the demo key provider. Bind and Unbind
 * call the lease provider first and then copy the outcome into the cache. Delete closes any open
 * bundle before removing its cache record.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Client.BundleServices.Portable.Classes;
using Client.BundleServices.Portable.Helpers;
using Client.BundleServices.Portable.Interfaces.BundleDownload;
using Client.BundleServices.Portable.Interfaces;
using Client.Core.Portable.Exceptions.NotFound;
using Client.Core.Portable.Interfaces.Cache.Entities;
using Portable.Core.Exceptions;
using Portable.Core.Models;
using Client.Core.Portable.Enums;
using Client.Core.Portable.Exceptions;
using Client.Core.Portable.Interfaces;
using Client.Core.Portable.Interfaces.Cache;
using Client.Core.Portable.Models;
using Client.Core.Portable.Properties;
using Client.Security.Portable.Exceptions;
using Client.Security.Portable.Interfaces;
using System.Security.Cryptography;
using Client.Security.Portable.Classes;
using Client.DataProviders.Portable.Classes;
using Client.DataProviders.Portable.Interfaces;


namespace Client.BundleServices.Android.Classes
{
    public class StandaloneBundleManager : BundleManager, IStandaloneBundleManager
    {
        private readonly ICacheContextFactory _cacheContextFactory;
        private readonly ISoftwareKeyServiceFactory _softwareKeyServiceFactory;
        private readonly IAppEnvironment _appEnvironment;
        private readonly ILeaseProvider _leaseProvider;
        private readonly IDemoMasterKeyProvider _demoMasterKeyProvider;

        public StandaloneBundleManager(IBundleDownloadSessionFactory sessionFactory, IBundleSourceFactory sourceFactory, IKeyProviderFactory keyProviderFactory, ICryptorFactory cryptorFactory, IAttributeSerializerFactory serializerFactory, ICacheContextFactory cacheContextFactory, ISoftwareKeyServiceFactory softwareKeyServiceFactory, IAppEnvironment appEnvironment, ILeaseProvider leaseProvider, IDemoMasterKeyProvider demoMasterKeyProvider)
            : base(sessionFactory, sourceFactory, keyProviderFactory, cryptorFactory, serializerFactory)
        {
            _cacheContextFactory = cacheContextFactory;
            _softwareKeyServiceFactory = softwareKeyServiceFactory;
            _appEnvironment = appEnvironment;
            _leaseProvider = leaseProvider;
            _demoMasterKeyProvider = demoMasterKeyProvider;
        }

        /// <summary>
        /// An already registered bundle is returned as is, without rereading the cache or resetting
        /// its key.
        /// </summary>
        public async override Task<IBundle> Open(BundleRequest request)
        {
            var bundle = Get(request.BaseUri);
            if (bundle != null)
            {
                return bundle;
            }
            else
            {
                // Zip2 requests skip the cache lookups and master key setup entirely.
                if (request.SourceType == BundleSourceType.Zip2)
                {
                    var responseBundle = await base.Open(request);
                    Add(responseBundle);

                    return responseBundle;
                }
                else
                {
                    // Each lookup throws its own not-found exception, so a caller can tell which
                    // cached record is missing.
                    using (var context = _cacheContextFactory.Create())
                    {
                        var item = context.GetContentItem(request.ContentItemId);
                        if (item == null)
                        {
                            throw new CachedContentItemNotFoundException();
                        }

                        request.ContentItemTitle = item.Title;

                        var lease = context.GetActualLeaseForContentItem(item.Id);
                        if (lease == null)
                        {
                            throw new CachedLeaseNotFoundException();
                        }
                        var subscription = context.GetSubscription(lease.SubscriptionId);
                        if (subscription == null)
                        {
                            throw new CachedSubscriptionNotFoundException();
                        }

                        // The bundle record is keyed by subscription, lease and content item
                        // together, so the lease found above decides which record is used.
                        var cachedBundle = context.GetBundle(lease.SubscriptionId, lease.Id, request.ContentItemId);
                        if (cachedBundle == null)
                        {
                            throw new CachedBundleNotFoundException();
                        }

                        // The request is rewritten to the mapped local file with the Pelteno
                        // source type, so the source factory builds a PeltenoBundleSource for it.
                        request.Path = _appEnvironment.MapPath(cachedBundle.LocalPath);
                        request.SourceType = BundleSourceType.Pelteno;

                        // The bundle is opened before the key checks below; if any of them throws,
                        // the opened bundle is not registered.
                        var bundleResponse = await base.Open(request);
                        var responseBundle = bundleResponse;

                        // A device serial of "DEMO" takes the key from the demo provider using
                        // only the signature; any other serial needs software key data, a license
                        // and a signature.
                        if (cachedBundle.DeviceSn != "DEMO")
                        {
                            if (subscription.SoftwareKeyData == null)
                            {
                                throw new NoSoftwareKeyAttachedException();
                            }
                            if (lease.License == null)
                            {
                                throw new NoLicenseAttachedException();
                            }

                            if (cachedBundle.Signature == null)
                            {
                                throw new NoBundleSignatureAttached();
                            }

                            var service =
                                _softwareKeyServiceFactory.Create(
                                    subscription.SoftwareKeyData);

                            // The software key service built from the subscription's key data
                            // reads the master key from the lease license and the bundle
                            // signature.
                            byte[] masterKey = await service.ReadMasterKey(lease.License, cachedBundle.Signature);

                            ((IMasterKeyContainer)responseBundle.KeyProvider).MasterKey = masterKey;
                        }
                        else
                        {
                            ((IMasterKeyContainer)responseBundle.KeyProvider).MasterKey = _demoMasterKeyProvider.GetDemoKey(cachedBundle.Signature);
                        }

                        // Registration happens only after the master key is set, so Get never
                        // hands back a bundle without one.
                        Add(responseBundle);

                        return responseBundle;
                    }
                }

            }
        }

        /// <summary>
        /// The remote unbind runs first, so if it throws the cache is left unchanged.
        /// </summary>
        public async Task<string> Unbind(ICacheContext cache, string subscriptionId, string leaseId, string contentItemId)
        {
            var resultLeaseId = await _leaseProvider.Unbind(subscriptionId, leaseId);
            // The license is detached and the bundle's device serial cleared while the record is
            // still under the old lease id.
            cache.DetachLicense(subscriptionId, leaseId);
            cache.SetBundleDeviceSN(subscriptionId, leaseId, contentItemId, null);
            // After this step the old lease id no longer names the lease in the cache; callers
            // must use the returned id.
            cache.ChangeLeaseId(subscriptionId, leaseId, resultLeaseId);
            return resultLeaseId;
        }

        public async Task<LeaseBindInfo> Bind(ICacheContext cache, string subscriptionId, string leaseId, string contentItemId)
        {
            var subscriptionData = cache.GetSubscription(subscriptionId);
            var item = cache.GetContentItem(contentItemId);
            // Demo content items are bound with the key id "DEMO" instead of the subscription's
            // software key id.
            var softwareKeyId = !item.IsDemo ? subscriptionData.SoftwareKeyId : "DEMO";
            LeaseBindInfo info;
            try
            {
                info =
                    await _leaseProvider.Bind(
                        subscriptionId, leaseId, softwareKeyId);
            }
            catch (HttpBadRequestException e)
            {
                // Bad request errors become LeaseBindException carrying the server's error code;
                // other failures pass through unchanged.
                throw new LeaseBindException(e.Code);
            }
            LeaseLicense licenseInfo = await _leaseProvider.GetLicense(subscriptionId, leaseId);
            if (licenseInfo == null)
            {
                // A missing license is reported only after the remote bind has already succeeded.
                throw new NoLicenseException();
            }

            // License data arrives as base64; malformed text throws here, before anything is
            // written to the cache.
            byte[] licenseBytes = Convert.FromBase64String(licenseInfo.Data);
            cache.AttachLicense(subscriptionId, leaseId, licenseBytes);
            // The lease is reloaded after the license is attached, then given the device serial
            // from the bind result and saved.
            var lease = cache.GetLease(subscriptionId, leaseId);
            lease.KeySN = info.DeviceSerialNumber;
            cache.SaveLease(lease, subscriptionId);
            // The same device serial is stored on the bundle record, where Open reads it to choose
            // between the demo and software key paths.
            cache.SetBundleDeviceSN(subscriptionId, leaseId, contentItemId, info.DeviceSerialNumber);

            return info;
        }

        protected void CloseBundleIfOpen(string contentItemId)
        {
            // The URI comes from the helper applied to the content item id; if no bundle is
            // registered under it, nothing is closed.
            var uri = BundleUriHelper.BundleUriForService(contentItemId);
            var bundle = Get(uri);

            if (bundle != null)
            {
                Close(bundle);
            }
        }

        public async Task Delete(ICacheContext cache, string subscriptionId, string leaseId, string contentItemId)
        {
            Trace.WriteLine("delete 1");
            // The open bundle is closed first, so it is closed even when the cache record turns
            // out to be missing.
            CloseBundleIfOpen(contentItemId);
            Trace.WriteLine("delete 2");
            var cachedBundle = cache.GetBundle(subscriptionId, leaseId, contentItemId);
            Trace.WriteLine("delete 3 " + subscriptionId + " " + leaseId + " " + contentItemId);
            if (cachedBundle == null)
            {
                Trace.WriteLine("delete 4");
                throw new CachedBundleNotFoundException();
            }

            Trace.WriteLine("delete 5");
            cache.DeleteBundle(cachedBundle);
            Trace.WriteLine("delete 6");
        }
    }
}
