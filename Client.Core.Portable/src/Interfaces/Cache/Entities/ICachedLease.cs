/*
 * A cached lease: its subscription and catalog ids, start time and period, key serial and license
 * bytes.
 */
namespace Client.Core.Portable.Interfaces.Cache.Entities
{
    public interface ICachedLease
    {
        string Id { get; set; }
        string SubscriptionId { get; set; }
        string CatalogId { get; set; }

        /// <summary>
        /// Unix time, in seconds
        /// </summary>
        long BeginDate { get; set; }

        /// <summary>
        /// Days
        /// </summary>
        long Period { get; set; }

        string KeySN { get; set; }
        byte[] License { get; set; }
    }
}
