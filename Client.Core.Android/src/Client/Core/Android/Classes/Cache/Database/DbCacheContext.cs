/*
 * Implements the object cache over a single SQLite connection that is opened in the constructor
 * and held until Dispose. Save methods build a table entity from a portable model and call
 * InsertOrReplace, so saving again with the same primary key overwrites the whole row. Bundle rows
 * are keyed by lease id, so leases and bundles are linked through that id. GetLease and GetBundle
 * look rows up by lease id alone. Lease validity is computed from a begin time in seconds plus a
 * period in days.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Client.Core.Android.Classes.Cache.Database.Entities;
using Client.Core.Portable.Helpers;
using Client.Core.Portable.Interfaces;
using Client.Core.Portable.Interfaces.Cache;
using Client.Core.Portable.Interfaces.Cache.Entities;
using Newtonsoft.Json;
using SQLite;
using Cirrious.CrossCore;
using Portable.Core.Models;

namespace Client.Core.Android.Classes.Cache.Database
{
    /// <summary>
    /// Owns its SQLite connection, so each instance must be disposed to close the database file.
    /// </summary>
    public class DbCacheContext: ICacheContext
    {
        /// <summary>
        /// Used by DeleteBundle to map a bundle's stored LocalPath to the file path before removing
        /// the file.
        /// </summary>
        private readonly IStandaloneAppEnvironment _standaloneAppEnvironment;
        /// <summary>
        /// Used by DeleteBundle to check for the bundle file and remove it.
        /// </summary>
        private readonly IFileManager _fileManager;
        /// <summary>
        /// Set to null by Dispose, after which no other method of this instance can be used.
        /// </summary>
        private SQLiteConnection _dbConnection;

        #region Ctors
        /// <summary>
        /// This is for configurator.
        /// </summary>
        public DbCacheContext(IStandaloneAppEnvironment standaloneAppEnvironment, IFileManager fileManager)
        {
            _standaloneAppEnvironment = standaloneAppEnvironment;
            _fileManager = fileManager;

            // MapPath resolves the relative ObjectCachePath to the database file. The tables are
            // created by DbCache.CreateIfNotExist during environment initialization, not here.
            var databaseFilePath = _standaloneAppEnvironment.MapPath( standaloneAppEnvironment.ObjectCachePath );

            _dbConnection = new SQLiteConnection(databaseFilePath);
        }

        /// <summary>
        /// This is for device itself.
        /// </summary>
        public DbCacheContext(string databaseFilePath, IFileManager fileManager)
        {
            // Resolved from the MvvmCross container, so the environment must be registered before
            // this constructor runs.
            _standaloneAppEnvironment = Mvx.Resolve<IStandaloneAppEnvironment>();
            _fileManager = fileManager;

            _dbConnection = new SQLiteConnection(databaseFilePath);
        }
        #endregion

        /// <summary>
        /// Clear all data from database
        /// </summary>
        public void Clear()
        {
            // Deletes lease, subscription and content item rows. Bundle rows and files on disk are
            // kept; StandaloneAppEnvironment.Clear removes the files separately.
            _dbConnection.DeleteAll<DbLease>();
            _dbConnection.DeleteAll<DbSubscription>();
            _dbConnection.DeleteAll<DbContentItem>();
        }

        public IEnumerable<ICachedSubscription> GetSubscriptions()
        {
            // Returns a deferred TableQuery, which runs only when enumerated and must therefore be
            // consumed before the context is disposed.
            return _dbConnection.Table<DbSubscription>();
        }

        public ICachedSubscription GetSubscription(string subscriptionId)
        {
            // Find looks up by primary key and returns null when no subscription has that id.
            return _dbConnection.Find<DbSubscription>(subscriptionId);
        }

        public ICachedSubscription SaveSubscription(Subscription subscription, string softwareKeyId, byte[] softwareKeyData)
        {
            // Only the id and name are taken from the model; the software key id and data come
            // from the separate arguments.
            var dbSubscription = new DbSubscription
            {
                Id = subscription.Id, 
                Name = subscription.Name, 
                SoftwareKeyId = softwareKeyId,
                SoftwareKeyData = softwareKeyData
            };
            // Replaces any existing row with the same Id, so re-saving a subscription overwrites
            // its stored key fields.
            _dbConnection.InsertOrReplace(dbSubscription);

            return dbSubscription;
        }

        public IEnumerable<ICachedLease> GetLeases(string subscriptionId)
        {
            // Deferred query whose filter is translated to SQL on SubscriptionId.
            return _dbConnection.Table<DbLease>().Where(l => l.SubscriptionId == subscriptionId);
        }

        public ICachedLease GetActualLeaseForContentItem(string contentItemId)
        {
            // ToList runs the lease query once, before the checks below, each of which may issue
            // its own bundle lookup.
            var leases = GetLeasesForContentItem(contentItemId).ToList();

            // A lease is current while now is before BeginDate plus Period days converted to
            // seconds. For example, BeginDate 1,000,000 and Period 30 give an end of 1,000,000 +
            // 2,592,000 = 3,592,000 on the seconds scale that UnixTimeHelper.GetDateTime converts.
            Func<ICachedLease, bool> leaseIsActual = l =>
                DateTime.UtcNow < UnixTimeHelper.GetDateTime(l.BeginDate + (long)TimeSpan.FromDays(l.Period).TotalSeconds);

            // Returns the first lease in query order that is current and also has a bundle row
            // stored under its id. Returns null when none qualify, including when the content item
            // has no leases.
            var result = leases.FirstOrDefault(
                l =>
                    // 1) lease is actual check
                    leaseIsActual(l) &&
                    //2) bundle with lease exsist
                    GetBundle(l.SubscriptionId, l.Id, l.CatalogId) != null);

            return result;
        }

        public ICachedLease GetLeaseForContentItem(string contentItemId)
        {
            var leases = GetLeasesForContentItem(contentItemId).ToList();

            Func<ICachedLease, bool> leaseIsActual = l =>
                DateTime.UtcNow < UnixTimeHelper.GetDateTime(l.BeginDate + (long)TimeSpan.FromDays(l.Period).TotalSeconds);

            // Same validity test as GetActualLeaseForContentItem but without requiring a bundle
            // row. Returns null when no lease is current.
            var result = leases.FirstOrDefault(leaseIsActual);

            return result;
        }

        public IEnumerable<ICachedLease> GetLeasesForContentItem(string contentItemId)
        {
            // CatalogId holds the content item id, so this lists every lease of one item, whatever
            // its subscription.
            return _dbConnection.Table<DbLease>().Where(l => l.CatalogId == contentItemId);
        }

        public ICachedLease GetLease(string subscriptionId, string leaseId)
        {
            // Looks up by lease id only; subscriptionId takes no part. Returns null when no row
            // matches.
            return _dbConnection.Find<DbLease>(leaseId);
        }

        public ICachedLease SaveLease(Lease lease, string subscriptionId)
        {
            // License is not copied from the model, so saving over an existing lease row leaves
            // its License column null.
            var dbLease = new DbLease
            {
                Id = lease.Id,
                CatalogId = lease.CatalogId,
                Period = lease.Period,
                BeginDate = lease.BeginDate,
                KeySN = lease.KeySn,
                SubscriptionId = subscriptionId
            };

            return SaveLease(dbLease, subscriptionId);
        }

        public ICachedLease SaveLease(ICachedLease lease, string subscriptionId)
        {
            // InsertOrReplace picks the table from the object's runtime type, so the lease passed
            // in must be a DbLease. subscriptionId is not used.
            _dbConnection.InsertOrReplace(lease);
            return lease;
        }

        public ICachedLease AttachLicense(string subscriptionId, string leaseId, byte[] licenseData)
        {
            // The lease must already exist: otherwise GetLease returns null and setting License
            // throws.
            var dbLease = (DbLease)GetLease(subscriptionId, leaseId);
            dbLease.License = licenseData;
            // Update writes every column of the row matched by its primary key.
            _dbConnection.Update(dbLease);
            return dbLease;
        }

        public void DetachLicense(string subscriptionId, string leaseId)
        {
            // Same precondition as AttachLicense: the lease must exist.
            var dbLease = (DbLease)GetLease(subscriptionId, leaseId);
            dbLease.License = null;
            _dbConnection.Update(dbLease);
        }

        public void ChangeLeaseId(string subscriptionId, string oldLeaseId, string newLeaseId)
        {
            var lease = (DbLease)GetLease(subscriptionId, oldLeaseId);

            // Update matches rows by primary key, so changing Id and then calling Update would not
            // reach the stored row. The row is therefore deleted while it still has the old id,
            // and reinserted after the id changes.
            _dbConnection.Delete(lease);
            lease.Id = newLeaseId;
            _dbConnection.InsertOrReplace(lease);

            // The bundle row is keyed by the same lease id, so it is moved to the new key the same
            // way. Leases without a bundle are left as they are.
            var bundle = _dbConnection.Find<DbBundle>(oldLeaseId);
            if (bundle != null)
            {
                _dbConnection.Delete(bundle);
                bundle.LeaseId = newLeaseId;
                _dbConnection.InsertOrReplace(bundle);
            }
        }

        public IEnumerable<ICachedContentItem> GetContentItems()
        {
            return _dbConnection.Table<DbContentItem>();
        }

        public ICachedContentItem GetContentItem(string contentItemId)
        {
            // The predicate form of Find returns the first matching row, or null.
            return _dbConnection.Find<DbContentItem>(x => x.Id == contentItemId);
        }

        public ICachedContentItem SaveContentItem(ContentItem contentItem, string leaseId, byte[] coverImage)
        {
            // Authors are stored as a JSON string in AuthorsJson. leaseId is not stored, and the
            // Ignore relation properties stay unset.
            var dbContentItem = new DbContentItem
            {
                Id = contentItem.Id,
                IsDemo = contentItem.IsDemo,
                Title = contentItem.Title,
                Year = contentItem.Year,
                AuthorsJson = JsonConvert.SerializeObject(contentItem.Authors),
                CoverImage = coverImage,
                PublishingHouse = contentItem.PublishingHouse
            };

            // Overwrites any row with the same Id, including its cover image.
            _dbConnection.InsertOrReplace(dbContentItem);

            return dbContentItem;
        }

        public ICachedBundle GetBundle(string subscriptionId, string leaseId, string contentItemId)
        {
            // Bundle rows are keyed by lease id, so only leaseId is used and each lease has at
            // most one bundle.
            return _dbConnection.Find<DbBundle>(leaseId);
        }

        public ICachedBundle SaveBundle(
            string subscriptionId, 
            string leaseId, 
            string contentItemId, 
            Version version,
            byte[] signature, 
            string bundleId, 
            string name, 
            string sourceUrl, 
            string localPath, 
            string hash, 
            string deviceSn)
        {
            // Version is stored in its string form, for example new Version(1, 2) becomes "1.2".
            // version must not be null.
            var bundle = new DbBundle
            {
                LeaseId = leaseId,
                SubscriptionId = subscriptionId,
                ContentItemId = contentItemId,
                Version = version.ToString(),
                Signature = signature,
                BundleId = bundleId,
                Name = name,
                SourceUrl = sourceUrl,
                LocalPath = localPath,
                Hash = hash,
                DeviceSn = deviceSn
            };

            // Replaces any bundle already stored for this lease.
            _dbConnection.InsertOrReplace(bundle);

            return bundle;
        }

        public ICachedBundle SetBundleDeviceSN(string subscriptionId, string leaseId, string contentItemId, string deviceSn)
        {
            // When no bundle exists for the lease, nothing is written and null is returned.
            var bundle = GetBundle(subscriptionId, leaseId, contentItemId);
            if (bundle != null)
            {
                bundle.DeviceSn = deviceSn;
                _dbConnection.Update(bundle);
                return bundle;
            }
            return null;
        }

        public void DeleteBundle(ICachedBundle bundle)
        {
            // The stored LocalPath is mapped through the environment to the file path before
            // anything is removed.
            var localPath = _standaloneAppEnvironment.MapPath(bundle.LocalPath);

            // Deletes the row by its lease-id key. The file is then removed only if it exists, so
            // a missing file is not an error.
            _dbConnection.Delete<DbBundle>(bundle.LeaseId);

            if (_fileManager.Exists(localPath))
            {
                _fileManager.Delete(localPath);
            }
        }

        public void Dispose()
        {
            // The null check lets Dispose be called more than once.
            if (_dbConnection != null)
            {
                _dbConnection.Dispose();
                _dbConnection = null;
            }
        }
    }
}
