/*
 * Converts a sequence of content item models into a list of collection item view models.
 */
using System.Collections.Generic;
using Client.UI.Portable.ViewModels;
using Portable.Core.Models;

namespace Client.UI.Portable.Interfaces.Converters
{
    public interface ICollectionItemConverter
    {
        List<CollectionItemViewModel> ToViewModels(IEnumerable<ContentItem> models);
    }
}
