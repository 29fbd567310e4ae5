/*
 * A cached bundle record, found by subscription, lease and content item ids, with its source
 * address, local path, signature, version, hash and bound device serial.
 */
namespace Client.Core.Portable.Interfaces.Cache.Entities
{
    public interface ICachedBundle
    {
        string LeaseId { get; set; }
        string SubscriptionId { get; set; }
        string ContentItemId { get; set; }
        string BundleId { get; set; }
        string DeviceSn { get; set; }
        string Name { get; set; }
        string SourceUrl { get; set; }
        byte[] Signature { get; set; }
        string LocalPath { get; set; }
        string Version { get; set; }
        string Hash { get; set; }
    }
}
