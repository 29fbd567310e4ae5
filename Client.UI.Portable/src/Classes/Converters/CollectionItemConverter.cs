/*
 * Maps content item models to collection item view models, one per model, in input order.
 */
using System.Collections.Generic;
using System.Linq;
using Cirrious.CrossCore;
using Client.UI.Portable.Interfaces.Converters;
using Client.UI.Portable.ViewModels;
using Portable.Core.Models;

namespace Client.UI.Portable.Classes.Converters
{
    public class CollectionItemConverter : ICollectionItemConverter
    {
        public List<CollectionItemViewModel> ToViewModels(IEnumerable<ContentItem> models)
        {
            // ToList runs the projection eagerly, so each view model is constructed once.
            return models
                .Select(m =>
                {
                    // Built through the IoC container so its constructor dependencies are
                    // injected; IsDownloaded and IsLocked start false instead of coming from the
                    // model.
                    var itemViewModel = Mvx.IocConstruct<CollectionItemViewModel>();
                    itemViewModel.Authors = m.Authors;
                    itemViewModel.IsDownloaded = false;
                    itemViewModel.Title = m.Title;
                    itemViewModel.Id = m.Id;
                    itemViewModel.IsDemo = m.IsDemo;
                    itemViewModel.IsLocked = false;
                    return itemViewModel;
                })
                .ToList();
        }
    }
}
