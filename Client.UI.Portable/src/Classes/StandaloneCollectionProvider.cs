/*
 * Gets the user's collection by first copying the server's subscriptions, leases and content items
 * into the local cache, then building the view models from the cache alone. Each Get uses one
 * cache context for both steps and disposes it at the end. A failed synchronization is only traced
 * when the cache already holds subscriptions, so the last saved collection is shown; with an empty
 * cache the exception reaches the caller. Content items are joined to subscriptions through each
 * lease's catalog id.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Client.Core.Portable.Interfaces.Cache;
using Client.Core.Portable.Interfaces.Cache.Entities;
using Client.DataProviders.Portable.Interfaces;
using Client.Standalone.DataProviders.Portable.Classes;
using Client.Standalone.DataProviders.Portable.Interfaces;
using Client.UI.Portable.Interfaces;
using Client.UI.Portable.ViewModels;

namespace Client.UI.Portable.Classes
{
    /// <summary>
    /// The collection kept on the device: the subscriptions, leases and content items of the server are
    /// written into the cache, and the collection is read from the cache with its bindings and downloads.
    /// When the server cannot be reached, the cached collection is shown.
    /// </summary>
    public class StandaloneCollectionProvider : ICollectionProvider
    {
        private readonly IV10RestApi _restApi;
        private readonly ISubscriptionProvider _subscriptionProvider;
        private readonly IContentItemProvider _contentItemProvider;
        private readonly ILeaseProvider _leaseProvider;
        private readonly IV10RestApiSoftwareKeyProvider _softwareKeyProvider;
        private readonly ICacheContextFactory _cacheContextFactory;
        private readonly ICollectionGroupFromCacheConverter _collectionGroupFromCacheConverter;

        public StandaloneCollectionProvider(IV10RestApi restApi,
            ISubscriptionProvider subscriptionProvider,
            IContentItemProvider contentItemProvider,
            ILeaseProvider leaseProvider,
            IV10RestApiSoftwareKeyProvider softwareKeyProvider,
            ICacheContextFactory cacheContextFactory,
            ICollectionGroupFromCacheConverter collectionGroupFromCacheConverter)
        {
            _restApi = restApi;
            _subscriptionProvider = subscriptionProvider;
            _contentItemProvider = contentItemProvider;
            _leaseProvider = leaseProvider;
            _softwareKeyProvider = softwareKeyProvider;
            _cacheContextFactory = cacheContextFactory;
            _collectionGroupFromCacheConverter = collectionGroupFromCacheConverter;
        }

        public async Task<List<CollectionGroupViewModel>> Get()
        {
            // Every query is materialized with ToList inside this block, because the lazy
            // ContentItems iterator uses the context.
            using (var cacheContext = _cacheContextFactory.Create())
            {
                try
                {
                    await Synchronize(cacheContext);
                }
                catch (Exception ex)
                {
                    // With nothing cached there is no collection to fall back on, so the error is
                    // rethrown; otherwise it is only traced.
                    if (!cacheContext.GetSubscriptions().Any())
                        throw;
                    Trace.WriteLine(ex);
                }

                // Content items are read once and shared by all subscriptions; ContentItems sets
                // Subscription, Lease and Bundle on these instances.
                var contentItems = cacheContext.GetContentItems().ToList();
                return cacheContext.GetSubscriptions().ToList()
                    .Select(subscription => _collectionGroupFromCacheConverter.ToViewModel(subscription,
                        ContentItems(cacheContext, subscription, contentItems)))
                    .ToList();
            }
        }

        private async Task Synchronize(ICacheContext cacheContext)
        {
            foreach (var subscription in await _subscriptionProvider.Get())
            {
                // A subscription already cached keeps its stored software key, and a key is
                // fetched only when none is stored, e.g. for a new subscription.
                var cachedSubscription = cacheContext.GetSubscriptions().FirstOrDefault(s => s.Id == subscription.Id);
                var softwareKeyId = cachedSubscription != null ? cachedSubscription.SoftwareKeyId : null;
                var softwareKeyData = cachedSubscription != null ? cachedSubscription.SoftwareKeyData : null;
                if (softwareKeyId == null)
                {
                    try
                    {
                        // A null key or a failed fetch leaves the key id and data null, and the
                        // subscription is still saved.
                        var softwareKey = await _softwareKeyProvider.Get(subscription.Id);
                        if (softwareKey != null)
                        {
                            softwareKeyId = softwareKey.Id;
                            softwareKeyData = softwareKey.Data;
                        }
                    }
                    catch (Exception ex)
                    {
                        // without a key the subscription's content stays locked
                        Trace.WriteLine(ex);
                    }
                }
                // Saved even without a key, so its leases and items still appear.
                cacheContext.SaveSubscription(subscription, softwareKeyId, softwareKeyData);

                // Leases are fetched per subscription. A new lease is saved as received, while a
                // known lease keeps its cached entity and has only its key, begin date and period
                // refreshed.
                foreach (var lease in await _leaseProvider.Get(subscription.Id))
                {
                    var cachedLease = cacheContext.GetLeases(subscription.Id).FirstOrDefault(l => l.Id == lease.Id);
                    if (cachedLease == null)
                    {
                        cacheContext.SaveLease(lease, subscription.Id);
                    }
                    else
                    {
                        // the licence attached to the cached lease stays
                        cachedLease.KeySN = lease.KeySn;
                        cachedLease.BeginDate = lease.BeginDate;
                        cachedLease.Period = lease.Period;
                        cacheContext.SaveLease(cachedLease, subscription.Id);
                    }

                    // One request per lease, awaited one after another; an exception here ends the
                    // whole synchronization, and Get falls back as described.
                    var contentItem = await _contentItemProvider.Get(lease.CatalogId);
                    var cachedItem = cacheContext.GetContentItems().FirstOrDefault(i => i.Id == contentItem.Id);
                    var coverImage = cachedItem != null ? cachedItem.CoverImage : null;
                    // The cover is downloaded only when the cached item has none and the server
                    // gives a URL; a failed download stores null, so it is tried again on the next
                    // synchronization.
                    if (coverImage == null && contentItem.CoverUrl != null)
                        coverImage = await CoverImage(contentItem.CoverUrl);
                    cacheContext.SaveContentItem(contentItem, lease.Id, coverImage);
                }
            }
        }

        /// <summary>
        /// Failures return null instead of throwing, so one cover cannot fail the synchronization.
        /// </summary>
        private async Task<byte[]> CoverImage(string coverUrl)
        {
            try
            {
                return await _restApi.GetBytes(coverUrl);
            }
            catch (Exception ex)
            {
                // an item without its cover is still shown
                Trace.WriteLine(ex);
                return null;
            }
        }

        /// <summary>
        /// Lazily yields one item for each of the subscription's leases whose catalog id matches a
        /// cached content item; leases with no cached item are skipped. Each yielded item gets its
        /// subscription, lease and bundle set, e.g. a subscription with three leases of which one
        /// has no cached item yields two items.
        /// </summary>
        private static IEnumerable<ICachedContentItem> ContentItems(ICacheContext cacheContext, ICachedSubscription subscription, List<ICachedContentItem> contentItems)
        {
            foreach (var lease in cacheContext.GetLeases(subscription.Id).ToList())
            {
                var contentItem = contentItems.FirstOrDefault(i => i.Id == lease.CatalogId);
                if (contentItem == null)
                    continue;
                contentItem.Subscription = subscription;
                contentItem.Lease = lease;
                contentItem.Bundle = cacheContext.GetBundle(subscription.Id, lease.Id, contentItem.Id);
                yield return contentItem;
            }
        }
    }
}
