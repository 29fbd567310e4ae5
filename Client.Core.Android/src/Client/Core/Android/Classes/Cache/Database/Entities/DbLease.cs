/*
 * Maps a Lease table row keyed by lease id. CatalogId holds the content item id. BeginDate counts
 * seconds and Period counts days, as DbCacheContext combines them to test validity. License is
 * null until a license is attached.
 */
using Client.Core.Portable.Interfaces.Cache.Entities;
using SQLite;

namespace Client.Core.Android.Classes.Cache.Database.Entities
{
    [Table("Lease")]
    public class DbLease: ICachedLease
    {
        [PrimaryKey]
        public string Id { get; set; }

        public string SubscriptionId { get; set; }

        public string CatalogId { get; set; }

        public long BeginDate { get; set; }

        public long Period { get; set; }

        public string KeySN { get; set; }

        public byte[] License { get; set; }
    }
}
