/*
 * Owns the tab navigation and exposes the page of the selected tab. It registers its
 * NavigationViewModel as the shared INavigationViewModel and listens for SelectedTab changes. On
 * each change it moves its PropertyChanged subscription to the newly selected tab, so that a
 * "Page" change in that tab also raises Page here.
 */
using System.ComponentModel;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Client.UI.Portable.Interfaces;

namespace Client.UI.Portable.ViewModels
{
    /// <summary>
    /// The main window: its tabs and the page of the selected tab
    /// </summary>
    public class MainViewModel : MvxViewModel
    {
        private TabViewModel _tab;

        public MainViewModel()
        {
            Navigation = new NavigationViewModel();
            // The registration happens in this constructor, so INavigationViewModel can be
            // resolved only after a MainViewModel exists.
            Mvx.RegisterSingleton<INavigationViewModel>(Navigation);
            Navigation.PropertyChanged += OnNavigationPropertyChanged;
        }

        public NavigationViewModel Navigation { get; private set; }

        public PageViewModel Page
        {
            // Page is null when no tab is selected or the selected tab has no current page.
            get { return _tab != null && _tab.Page != null ? _tab.Page.ViewModel : null; }
        }

        private void OnNavigationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "SelectedTab")
                return;
            // Unsubscribing from the old tab stops its later page changes from raising Page for a
            // tab that is no longer shown.
            if (_tab != null)
                _tab.PropertyChanged -= OnTabPropertyChanged;
            _tab = Navigation.SelectedTab;
            if (_tab != null)
                _tab.PropertyChanged += OnTabPropertyChanged;
            RaisePropertyChanged(() => Page);
        }

        private void OnTabPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Page")
                RaisePropertyChanged(() => Page);
        }
    }
}
