/*
 * Maps a Bundle table row that describes one stored bundle file. The primary key is LeaseId, not
 * BundleId, so there is at most one bundle row per lease, and DbCacheContext finds, replaces and
 * deletes bundles by lease id.
 */
using Client.Core.Portable.Interfaces.Cache.Entities;
using SQLite;

namespace Client.Core.Android.Classes.Cache.Database.Entities
{
    [Table("Bundle")]
    public class DbBundle: ICachedBundle
    {
        [PrimaryKey]
        public string LeaseId { get; set; }

        public string SubscriptionId { get; set; }

        public string ContentItemId { get; set; }

        public string BundleId { get; set; }

        public string DeviceSn { get; set; }

        public string Name { get; set; }

        public string SourceUrl { get; set; }

        public byte[] Signature { get; set; }

        public string LocalPath { get; set; }

        public string Version { get; set; }

        public string Hash { get; set; }
    }
}
