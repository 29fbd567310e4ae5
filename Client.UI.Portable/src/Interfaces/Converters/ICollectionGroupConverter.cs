/*
 * Builds a collection group view model either from subscription and content item models or from
 * already built subscription and item view models.
 */
using System.Collections.Generic;
using Client.UI.Portable.ViewModels;
using Portable.Core.Models;

namespace Client.UI.Portable.Interfaces.Converters
{
    public interface ICollectionGroupConverter
    {
        CollectionGroupViewModel ToViewModel(Subscription subscription, IEnumerable<ContentItem> contentItems);
        CollectionGroupViewModel ToViewModel(SubscriptionViewModel subscription, IEnumerable<CollectionItemViewModel> contentItems);
    }
}
