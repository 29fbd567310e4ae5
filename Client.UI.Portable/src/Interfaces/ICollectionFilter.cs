/*
 * Holds a search term and returns the collection groups it selects from a given list.
 */
using System.Collections.Generic;
using Client.UI.Portable.ViewModels;

namespace Client.UI.Portable.Interfaces
{
    public interface ICollectionFilter
    {
        string Term { get; set; }
        List<CollectionGroupViewModel> Filter(List<CollectionGroupViewModel> sourceCollectionGroups);
    }
}
