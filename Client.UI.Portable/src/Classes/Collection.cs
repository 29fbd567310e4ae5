using System.Collections.Generic;
using System.Threading.Tasks;
using Client.Core.Portable.Interfaces;
using Client.UI.Portable.Interfaces;
using Client.UI.Portable.ViewModels;

namespace Client.UI.Portable.Classes
{
    /// <summary>
    /// Keeps the collection once loaded, with the state of its items (downloads in progress), until it
    /// is refreshed or another user signs in
    /// </summary>
    public class Collection : ICollection
    {
        private readonly ICollectionProvider _collectionProvider;
        private readonly IAppState _appState;
        private List<CollectionGroupViewModel> _groups;
        private string _userName;

        public Collection(ICollectionProvider collectionProvider, IAppState appState)
        {
            _collectionProvider = collectionProvider;
            _appState = appState;
        }

        public async Task<List<CollectionGroupViewModel>> Get()
        {
            if (_groups == null || _userName != _appState.CurrentUserName)
                return await Refresh();
            return _groups;
        }

        public async Task<List<CollectionGroupViewModel>> Refresh()
        {
            var userName = _appState.CurrentUserName;
            _groups = await _collectionProvider.Get();
            _userName = userName;
            return _groups;
        }
    }
}
