/*
 * Maps a Subscription table row keyed by subscription id, holding the software key id and the raw
 * key data stored with it.
 */
using Client.Core.Portable.Interfaces.Cache.Entities;
using SQLite;

namespace Client.Core.Android.Classes.Cache.Database.Entities
{
    [Table("Subscription")]
    public class DbSubscription: ICachedSubscription
    {
        [PrimaryKey]
        public string Id { get; set; }

        public string Name { get; set; }

        public string SoftwareKeyId { get; set; }

        public byte[] SoftwareKeyData { get; set; }
    }
}
