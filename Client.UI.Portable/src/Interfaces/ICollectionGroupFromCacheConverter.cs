/*
 * Builds one collection group view model from a cached subscription together with that
 * subscription's cached content items.
 */
using System.Collections.Generic;
using Client.Core.Portable.Interfaces.Cache.Entities;
using Client.UI.Portable.ViewModels;

namespace Client.UI.Portable.Interfaces
{
    public interface ICollectionGroupFromCacheConverter
    {
        CollectionGroupViewModel ToViewModel(ICachedSubscription subscription, IEnumerable<ICachedContentItem> contentItems);
    }
}
