/*
 * Cache store of subscriptions, leases, content items and bundles, where each save returns the
 * entity in its cached form; it is IDisposable and ICacheContextFactory creates it.
 */
using System;
using System.Collections.Generic;
using Client.Core.Portable.Interfaces.Cache.Entities;
using Portable.Core.Models;

namespace Client.Core.Portable.Interfaces.Cache
{
    public interface ICacheContext : IDisposable
    {
        void Clear();

        IEnumerable<ICachedSubscription> GetSubscriptions();
        ICachedSubscription GetSubscription(string subscriptionId);
        /// <summary>
        /// Stores the subscription together with its software key id and data.
        /// </summary>
        ICachedSubscription SaveSubscription(Subscription subscription, string softwareKeyId, byte[] softwareKeyData);

        IEnumerable<ICachedLease> GetLeases(string subscriptionId);
        ICachedLease GetActualLeaseForContentItem(string contentItemId);
        ICachedLease GetLeaseForContentItem(string contentItemId);
        IEnumerable<ICachedLease> GetLeasesForContentItem(string contentItemId);
        ICachedLease GetLease(string subscriptionId, string leaseId);
        ICachedLease SaveLease(Lease lease, string subscriptionId);
        /// <summary>
        /// Overload taking an already cached lease, beside the one taking a Lease model.
        /// </summary>
        ICachedLease SaveLease(ICachedLease lease, string subscriptionId);
        /// <summary>
        /// A license attaches to, and detaches from, a lease found by subscription and lease id.
        /// </summary>
        ICachedLease AttachLicense(string subscriptionId, string leaseId, byte[] licenseData);
        void DetachLicense(string subscriptionId, string leaseId);
        /// <summary>
        /// Replaces a lease's id within its subscription.
        /// </summary>
        void ChangeLeaseId(string subscriptionId, string oldLeaseId, string newLeaseId);

        IEnumerable<ICachedContentItem> GetContentItems();
        ICachedContentItem GetContentItem(string contentItemId);
        ICachedContentItem SaveContentItem(ContentItem contentItem, string leaseId, byte[] coverImage);

        /// <summary>
        /// Bundles are found by three ids: subscription, lease and content item.
        /// </summary>
        ICachedBundle GetBundle(string subscriptionId, string leaseId, string contentItemId);
        ICachedBundle SaveBundle(string subscriptionId, string leaseId, string contentItemId, Version version,
            byte[] signature, string bundleId, string name, string sourceUrl, string localPath, string hash, string deviceSn);
        /// <summary>
        /// Sets the device serial on the bundle found by the three ids.
        /// </summary>
        ICachedBundle SetBundleDeviceSN(string subscriptionId, string leaseId, string contentItemId, string deviceSn);
        void DeleteBundle(ICachedBundle bundle);
    }
}
