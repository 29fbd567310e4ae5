/*
 * One tab, with a generated id, a title and its own History of pages. Page reads the current page
 * from that history. Close hands the tab to the navigation model, which removes it and selects a
 * replacement.
 */
using System;
using Cirrious.MvvmCross.ViewModels;
using Client.UI.Portable.Classes;
using Client.UI.Portable.Interfaces;

namespace Client.UI.Portable.ViewModels
{
    /// <summary>
    /// A tab of the main window, with its own history of pages
    /// </summary>
    public class TabViewModel : MvxViewModel, ITab
    {
        private readonly NavigationViewModel _navigation;
        private string _title;

        public TabViewModel(NavigationViewModel navigation)
        {
            _navigation = navigation;
            // A new GUID is generated for each tab, so two tabs open at the same address still
            // have different ids.
            Id = Guid.NewGuid().ToString();
            History = new History(this);
            CloseCommand = new MvxCommand(Close);
        }

        public string Id { get; private set; }

        public int Index
        {
            // Computed from the tab list on every read, and -1 once the tab has been removed.
            // NavigationViewModel.Close raises this property for the remaining tabs.
            get { return _navigation.Tabs.IndexOf(this); }
        }

        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        public IHistory History { get; private set; }

        public IPage Page
        {
            // Read from the history on every access; nothing is cached here.
            get { return History.CurrentPage; }
        }

        public MvxCommand CloseCommand { get; private set; }

        public void Close()
        {
            _navigation.Close(this);
        }
    }
}
