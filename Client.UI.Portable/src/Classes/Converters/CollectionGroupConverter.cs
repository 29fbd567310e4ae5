/*
 * Turns a subscription and its content items into a collection group view model. The model
 * overload converts both parts with the subscription and item converters, then delegates to the
 * view-model overload. The title filter also calls that overload directly with items that are
 * already converted.
 */
using System.Collections.Generic;
using System.Linq;
using Client.UI.Portable.Interfaces.Converters;
using Client.UI.Portable.ViewModels;
using Portable.Core.Models;

namespace Client.UI.Portable.Classes.Converters
{
    public class CollectionGroupConverter : ICollectionGroupConverter
    {
        private readonly ISubscriptionConverter _subscriptionConverter;
        private readonly ICollectionItemConverter _collectionItemConverter;

        public CollectionGroupConverter(ISubscriptionConverter subscriptionConverter, ICollectionItemConverter collectionItemConverter)
        {
            _subscriptionConverter = subscriptionConverter;
            _collectionItemConverter = collectionItemConverter;
        }

        public CollectionGroupViewModel ToViewModel(Subscription subscription, IEnumerable<ContentItem> contentItems)
        {
            return ToViewModel(
                _subscriptionConverter.ToViewModel(subscription),
                _collectionItemConverter.ToViewModels(contentItems));
        }

        public CollectionGroupViewModel ToViewModel(SubscriptionViewModel subscription, IEnumerable<CollectionItemViewModel> contentItems)
        {
            // ToList copies the items into a new list, so the group neither shares the caller's
            // list nor re-enumerates a lazy sequence.
            return new CollectionGroupViewModel
            {
                Subscription = subscription,
                ContentItems = contentItems.ToList()
            };
        }
    }
}
