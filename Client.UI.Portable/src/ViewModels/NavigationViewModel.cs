/*
 * Keeps the ordered list of open tabs and the selected tab. Changing the selection unfocuses the
 * old tab's history and focuses the new one's. NewTab builds a tab, pushes its first address, adds
 * it and selects it. Close clears and disposes the tab, removes it, selects a neighbour and tells
 * the remaining tabs to re-read their positions. Failures in NewTab and Close are reported as
 * errors, not thrown.
 */
using System;
using System.Collections.ObjectModel;
using Cirrious.MvvmCross.ViewModels;
using Client.UI.Portable.Interfaces;
using Portable.Localization;

namespace Client.UI.Portable.ViewModels
{
    /// <summary>
    /// The tabs of the main window (its left drawer)
    /// </summary>
    public class NavigationViewModel : BaseViewModel, INavigationViewModel
    {
        private TabViewModel _selectedTab;
        private bool _isVisible;

        public NavigationViewModel()
        {
            Tabs = new ObservableCollection<TabViewModel>();
            SelectTabCommand = new MvxCommand<TabViewModel>(SelectTab);
        }

        public ObservableCollection<TabViewModel> Tabs { get; private set; }

        public TabViewModel SelectedTab
        {
            get { return _selectedTab; }
            set
            {
                // The order is fixed: the old tab loses focus before the field changes, the new
                // tab gains focus after it, and listeners such as MainViewModel are notified last.
                if (_selectedTab != null)
                    _selectedTab.History.Unfocus();
                _selectedTab = value;
                if (_selectedTab != null)
                    _selectedTab.History.Focus();
                RaisePropertyChanged(() => SelectedTab);
            }
        }

        /// <summary>
        /// This explicit implementation lets the interface expose the selection as ITab while the
        /// class keeps the concrete type.
        /// </summary>
        ITab INavigationViewModel.SelectedTab
        {
            get { return SelectedTab; }
        }

        /// <summary>
        /// Whether the drawer is open; false closes it
        /// </summary>
        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                _isVisible = value;
                RaisePropertyChanged(() => IsVisible);
            }
        }

        public void NewTab(string uri)
        {
            try
            {
                var tab = new TabViewModel(this);
                // The address is pushed before the tab joins Tabs, so if the push throws, no
                // half-built tab is added.
                tab.History.Push(uri);
                Tabs.Add(tab);
                SelectedTab = tab;
            }
            catch (Exception ex)
            {
                HandleError(ex, ErrorMessages.AtNewTabAdding);
            }
        }

        public MvxCommand<TabViewModel> SelectTabCommand { get; private set; }

        private void SelectTab(TabViewModel tab)
        {
            SelectedTab = tab;
            // Choosing a tab from the drawer also closes the drawer.
            IsVisible = false;
        }

        public void Close(TabViewModel tab)
        {
            try
            {
                // The index is read before removal so that the replacement selection can take the
                // closed tab's place.
                var index = Tabs.IndexOf(tab);
                tab.History.Clear();
                if (tab.Page != null)
                    tab.Page.Dispose();
                Tabs.Remove(tab);
                if (SelectedTab == tab)
                    SelectedTab = Tabs.Count > 0 ? Tabs[Math.Min(index, Tabs.Count - 1)] : null;
                // Index is computed from each tab's position in Tabs, so every remaining tab is
                // told to re-read it after a removal.
                foreach (var other in Tabs)
                    other.RaisePropertyChanged(() => other.Index);
            }
            catch (Exception ex)
            {
                HandleError(ex, ErrorMessages.AtTabClosing);
            }
        }
    }
}
