/*
 * Plain data holder for a lease, with identifiers plus a start value and a period stored as longs.
 */
namespace Portable.Core.Models
{
    public class Lease
    {
        public string Id { get; set; }

        public string CatalogId { get; set; }

        public string KeySn { get; set; }

        public long BeginDate { get; set; }

        public long Period { get; set; }
    }
}
