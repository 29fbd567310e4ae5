/*
 * A cached content item with its cover bytes, its authors as JSON, and links to its subscription,
 * lease and bundle.
 */
namespace Client.Core.Portable.Interfaces.Cache.Entities
{
    public interface ICachedContentItem
    {
        string Id { get; set; }
        string Title { get; set; }
        int Year { get; set; }
        byte[] CoverImage { get; set; }
        string PublishingHouse { get; set; }
        string AuthorsJson { get; set; }
        bool IsDemo { get; set; }

        /// <summary>
        /// Read-only flags for key presence, device binding and lock state.
        /// </summary>
        bool IsSoftwareKeyExists { get; }
        bool IsBoundToDevice { get; }
        bool IsBoundToAnotherDevice { get; }
        bool IsLocked { get; }
        bool IsBoundToCurrentDevice { get; }

        ICachedSubscription Subscription { get; set; }
        ICachedLease Lease { get; set; }
        ICachedBundle Bundle { get; set; }
    }
}
