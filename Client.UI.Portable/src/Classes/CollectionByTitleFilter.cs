/*
 * Filters collection groups by a title search term. Each group keeps its subscription but only its
 * matching items, and groups left empty are dropped. IsMatch decides for each item, and Filter
 * rebuilds the surviving groups through the group converter.
 */
using System.Collections.Generic;
using System.Linq;
using Client.UI.Portable.Interfaces;
using Client.UI.Portable.Interfaces.Converters;
using Client.UI.Portable.ViewModels;

namespace Client.UI.Portable.Classes
{
    public class CollectionByTitleFilter : ICollectionFilter
    {
        private readonly ICollectionGroupConverter _collectionGroupConverter;

        public CollectionByTitleFilter(ICollectionGroupConverter collectionGroupConverter)
        {
            _collectionGroupConverter = collectionGroupConverter;

            // Starting with an empty term makes every item match until Term is set.
            Term = string.Empty;
        }

        public string Term { get; set; }

        /// <summary>
        /// Case-insensitive substring test, using ToLower on both sides; a null or empty term
        /// matches everything. For example, the term "war" matches the title "War and Peace".
        /// </summary>
        public bool IsMatch(CollectionItemViewModel collectionItem)
        {
            return string.IsNullOrEmpty(Term) || 
                ((collectionItem.Title.ToLower().Contains(Term.ToLower())));
        }

        public List<CollectionGroupViewModel> Filter(List<CollectionGroupViewModel> sourceCollectionGroups)
        {
            var result = new List<CollectionGroupViewModel>();
            // A null source yields an empty list, not null.
            if (sourceCollectionGroups != null)
            {
                foreach (var collectionGroupViewModel in sourceCollectionGroups)
                {
                    var subscription = collectionGroupViewModel.Subscription;
                    var collectionItems = 
                        collectionGroupViewModel.ContentItems.
                        Where(IsMatch).
                        ToList();

                    if (collectionItems.Any())
                    {
                        var groupViewModel = _collectionGroupConverter.ToViewModel(subscription, collectionItems);
                        result.Add(groupViewModel);
                    }
                }
            }
            return result;
        }
    }
}
