/*
 * Maps a ContentItem table row and adds computed lock and binding states. These states are derived
 * from a subscription, a lease and a bundle attached in memory. The three relations and all
 * derived flags are marked Ignore, so they are not stored, and the caller must set them after
 * loading a row.
 */
using Client.Core.Portable.Interfaces.Cache.Entities;
using SQLite;

namespace Client.Core.Android.Classes.Cache.Database.Entities
{
    [Table("ContentItem")]
    public class DbContentItem: ICachedContentItem
    {
        private ICachedSubscription _subscription;
        private ICachedLease _lease;
        private ICachedBundle _bundle;
 
        [PrimaryKey]
        public string Id { get; set; }

        public string Title { get; set; }

        public int Year { get; set; }

        public byte[] CoverImage { get; set; }

        public string PublishingHouse { get; set; }

        public string AuthorsJson { get; set; }

        public bool IsDemo { get; set; }

        [Ignore]
        public bool IsSoftwareKeyExists
        {
            get { return Subscription.SoftwareKeyId != null; }
        }

        [Ignore]
        public bool IsBoundToDevice
        {
            get { return Lease.KeySN != null; }
        }

        [Ignore]
        public bool IsBoundToAnotherDevice
        {
            get { return IsBoundToDevice && Lease.KeySN != Subscription.SoftwareKeyId; }
        }

        [Ignore]
        public bool IsLocked
        {
            // Reduces to: there is no software key, or the lease's KeySN is set and differs from
            // the subscription's key id. For example, with key id "A", KeySN "B" is locked, while
            // KeySN null or "A" is unlocked.
            get { return !IsSoftwareKeyExists || (IsSoftwareKeyExists && IsBoundToAnotherDevice); }
        }

        [Ignore]
        public bool IsBoundToCurrentDevice
        {
            // Compares the bundle's recorded device serial with the lease's key serial. With no
            // bundle attached DeviceSn is null, so the result is false.
            get { return IsBoundToDevice && Bundle.DeviceSn == Lease.KeySN; }
        }

        [Ignore]
        public ICachedSubscription Subscription
        {
            // An unset relation returns a fresh empty entity, so the flags read null fields
            // instead of throwing. For example, with no subscription IsSoftwareKeyExists is false
            // and IsLocked is true.
            get { return _subscription ?? new DbSubscription(); }
            set { _subscription = value; }
        }

        [Ignore]
        public ICachedLease Lease
        {
            get { return _lease ?? new DbLease(); }
            set { _lease = value; }
        }

        [Ignore]
        public ICachedBundle Bundle
        {
            get { return _bundle ?? new DbBundle(); }
            set{ _bundle = value; }
        }
    }
}
