/*
 * Fetches the user's collection groups, keeps the full list and publishes a filtered copy. Load
 * clears the search term and fetches through Get, while RefreshCommand fetches through Refresh.
 * Both go through Fill, which stores the unfiltered result in _allGroups and sets Groups to the
 * filtered list. Search changes the filter term and filters the stored list again without calling
 * the collection service.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Cirrious.MvvmCross.ViewModels;
using Client.UI.Portable.Interfaces;
using Portable.Localization;

namespace Client.UI.Portable.ViewModels
{
    /// <summary>
    /// The user's collection: subscription groups of content items, searched by title
    /// </summary>
    public class CollectionViewModel : PageViewModel, ISearchingObject
    {
        private readonly ICollection _collection;
        private readonly ICollectionFilter _collectionFilter;
        /// <summary>
        /// Holds the unfiltered result of the last successful fetch. Search always filters this
        /// list rather than Groups, so widening a term brings hidden groups back.
        /// </summary>
        private List<CollectionGroupViewModel> _allGroups;
        private List<CollectionGroupViewModel> _groups;

        public CollectionViewModel(ICollection collection, ICollectionFilter collectionFilter)
        {
            _collection = collection;
            _collectionFilter = collectionFilter;
            RefreshCommand = new MvxCommand(Refresh);
        }

        public List<CollectionGroupViewModel> Groups
        {
            get { return _groups; }
            private set
            {
                _groups = value;
                RaisePropertyChanged(() => Groups);
            }
        }

        public override async Task Load()
        {
            Title = AppStrings.CollectionTitle;
            // Clears the term so that a reload does not keep the filter of an earlier search.
            _collectionFilter.Term = string.Empty;
            await Fill(false, ErrorMessages.AtCollectionLoading);
            IsLoaded = true;
        }

        public MvxCommand RefreshCommand { get; private set; }

        /// <summary>
        /// Declared async void because MvxCommand takes an Action. Fill catches its own errors, so
        /// none escape here.
        /// </summary>
        private async void Refresh()
        {
            await Fill(true, ErrorMessages.AtCollectionRefreshing);
        }

        private async Task Fill(bool refresh, string atMessage)
        {
            try
            {
                IsLoading = true;
                // If the fetch throws, _allGroups and Groups keep their previous values.
                _allGroups = refresh ? await _collection.Refresh() : await _collection.Get();
                Groups = _collectionFilter.Filter(_allGroups);
            }
            catch (Exception ex)
            {
                HandleError(ex, atMessage);
            }
            finally
            {
                // IsLoading is cleared in finally so that a failed fetch does not leave the page
                // marked busy.
                IsLoading = false;
            }
        }

        public bool CanSearch(string term)
        {
            // Search is allowed only after a fetch has succeeded. Before that, the filter would be
            // handed a null list.
            return _allGroups != null;
        }

        public void Search(string term)
        {
            _collectionFilter.Term = term;
            Groups = _collectionFilter.Filter(_allGroups);
        }
    }
}
