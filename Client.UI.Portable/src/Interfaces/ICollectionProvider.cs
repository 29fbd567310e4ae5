/*
 * Asynchronously supplies the list of collection group view models to display.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Client.UI.Portable.ViewModels;

namespace Client.UI.Portable.Interfaces
{
    public interface ICollectionProvider
    {
        Task<List<CollectionGroupViewModel>> Get();
    }
}
