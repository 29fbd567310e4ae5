using System.Collections.Generic;
using System.Threading.Tasks;
using Client.UI.Portable.ViewModels;

namespace Client.UI.Portable.Interfaces
{
    /// <summary>
    /// The user's collection, kept between the visits of the collection page
    /// </summary>
    public interface ICollection
    {
        Task<List<CollectionGroupViewModel>> Get();
        Task<List<CollectionGroupViewModel>> Refresh();
    }
}
