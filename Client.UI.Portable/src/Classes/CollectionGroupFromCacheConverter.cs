/*
 * Builds the collection page's groups from cached entities. Each subscription becomes one group
 * holding one item view model per cached content item, and each item takes its lease, bundle and
 * lock state from the cache.
 */
using System.Collections.Generic;
using System.Linq;
using Cirrious.CrossCore;
using Client.Core.Portable.Interfaces.Cache.Entities;
using Client.UI.Portable.Interfaces;
using Client.UI.Portable.ViewModels;
using Newtonsoft.Json;

namespace Client.UI.Portable.Classes
{
    public class CollectionGroupFromCacheConverter : ICollectionGroupFromCacheConverter
    {
        public CollectionGroupViewModel ToViewModel(ICachedSubscription subscription, IEnumerable<ICachedContentItem> contentItems)
        {
            return new CollectionGroupViewModel
            {
                Subscription = new SubscriptionViewModel {Id = subscription.Id, Name = subscription.Name},
                ContentItems = contentItems.Select(item => ToViewModel(subscription, item)).ToList()
            };
        }

        private static CollectionItemViewModel ToViewModel(ICachedSubscription subscription, ICachedContentItem item)
        {
            // Built through the IoC container, which supplies the item's constructor dependencies.
            var itemViewModel = Mvx.IocConstruct<CollectionItemViewModel>();
            itemViewModel.Id = item.Id;
            itemViewModel.Title = item.Title;
            // AuthorsJson holds a JSON array of strings; a null value leaves Authors null, not
            // empty.
            itemViewModel.Authors = item.AuthorsJson != null ? JsonConvert.DeserializeObject<string[]>(item.AuthorsJson) : null;
            itemViewModel.CoverImage = item.CoverImage;
            itemViewModel.IsDemo = item.IsDemo;
            itemViewModel.SubscriptionId = subscription.Id;
            // Lease must already be set on the cached item, as
            // StandaloneCollectionProvider.ContentItems does before conversion.
            itemViewModel.LeaseId = item.Lease.Id;
            itemViewModel.DeviceSn = item.Bundle != null ? item.Bundle.DeviceSn : null;
            // Downloaded only when a bundle exists and has a local path; a bundle without a path
            // gives false.
            itemViewModel.IsDownloaded = item.Bundle != null && item.Bundle.LocalPath != null;
            itemViewModel.IsBound = item.IsBoundToDevice;
            itemViewModel.IsLocked = item.IsLocked;
            return itemViewModel;
        }
    }
}
