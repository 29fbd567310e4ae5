/*
 * A cached subscription with its name and its software key id and data.
 */
namespace Client.Core.Portable.Interfaces.Cache.Entities
{
    public interface ICachedSubscription
    {
        string Id { get; set; }
        string Name { get; set; }
        string SoftwareKeyId { get; set; }
        byte[] SoftwareKeyData { get; set; }
    }
}
