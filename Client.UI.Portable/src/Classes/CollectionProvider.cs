/*
 * Builds the collection view models by walking subscriptions, their leases and each lease's
 * catalog item, then converting each subscription with its items into one group. Every provider
 * call is awaited one after another, so groups keep subscription order and items keep lease order.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Client.DataProviders.Portable.Interfaces;
using Client.UI.Portable.Interfaces;
using Client.UI.Portable.Interfaces.Converters;
using Client.UI.Portable.ViewModels;
using Portable.Core.Models;

namespace Client.UI.Portable.Classes
{
    public class CollectionProvider : ICollectionProvider
    {
        private readonly ILeaseProvider _leaseProvider;
        private readonly ISubscriptionProvider _subscriptionProvider;
        private readonly ICollectionGroupConverter _collectionGroupConverter;
        private readonly IContentItemProvider _contentItemProvider;

        public CollectionProvider(ILeaseProvider leaseProvider, ISubscriptionProvider subscriptionProvider, ICollectionGroupConverter collectionGroupConverter, IContentItemProvider contentItemProvider)
        {
            _leaseProvider = leaseProvider;
            _subscriptionProvider = subscriptionProvider;
            _collectionGroupConverter = collectionGroupConverter;
            _contentItemProvider = contentItemProvider;
        }

        public async Task<List<CollectionGroupViewModel>> Get()
        {
            var collectionGroupViewModels = new List<CollectionGroupViewModel>();

            var subscriptions = await _subscriptionProvider.Get();
            // Null subscriptions give an empty result list.
            if (subscriptions != null)
            {
                foreach (var subscription in subscriptions)
                {
                    var contentItems = new List<ContentItem>();

                    // Leases are fetched by subscription id; a null lease list leaves the item
                    // list empty, but the group is still added.
                    var leases = await _leaseProvider.Get(subscription.Id);
                    if (leases != null)
                    {
                        foreach (var lease in leases)
                        {
                            // One content item lookup per lease, by its CatalogId, so two leases
                            // with the same catalog id give two items.
                            contentItems.Add(await _contentItemProvider.Get(lease.CatalogId));
                        }
                    }

                    var collectionGroupViewModel = _collectionGroupConverter.ToViewModel(subscription, contentItems);
                    collectionGroupViewModels.Add(collectionGroupViewModel);
                }
            }
            return collectionGroupViewModels;
        }
    }
}
