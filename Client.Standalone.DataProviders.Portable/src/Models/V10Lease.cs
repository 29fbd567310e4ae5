/*
 * Plain lease data: Id, CatalogId and DeviceSn strings, with BeginDate and Period as longs of
 * unstated unit.
 */
namespace Client.Standalone.DataProviders.Portable.Models
{
    public class V10Lease
    {
        public string Id { get; set; }

        public string CatalogId { get; set; }

        public string DeviceSn { get; set; }

        public long BeginDate { get; set; }

        public long Period { get; set; }
    }
}
