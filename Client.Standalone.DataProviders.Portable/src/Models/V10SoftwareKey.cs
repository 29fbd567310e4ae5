/*
 * Carries a software key as an id plus its bytes.
 */
namespace Client.Standalone.DataProviders.Portable.Models
{
    public class V10SoftwareKey
    {
        public string Id { get; set; }

        public byte[] Data { get; set; }
    }
}
