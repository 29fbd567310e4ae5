/*
 * Hosts the navigation menu list as an MvvmCross fragment and mirrors the view model's selected
 * tab into the list's checked row. OnCreateView inflates the bound layout and keeps the list view.
 * It then binds SelectedIndex to SelectedTab.Index, so each change of the selected tab goes
 * through the setter, which checks that row.
 */
using Android.OS;
using Android.Views;
using Client.UI.Portable.ViewModels;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Cirrious.MvvmCross.Droid.FullFragging.Fragments;

namespace Client.UI.Android.Views
{
    public class NavigationMenuView : MvxFragment
    {
        private MvxListView _navigationItemsListView;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            // Keeps this fragment instance when the activity is re-created, such as on rotation,
            // so its fields survive.
            RetainInstance = true;

            var view = this.BindingInflate(Resource.Layout.NavigationMenuView, null);
            _navigationItemsListView = view.FindViewById<MvxListView>(Resource.Id.NavigationMenuListView);
            
            // The list field is assigned before the binding is applied, because applying it can
            // push the current index into the setter, which uses the list.
            var set = this.CreateBindingSet<NavigationMenuView, NavigationViewModel>();
            set.Bind(this).For(x => x.SelectedIndex).To(x => x.SelectedTab.Index);
            set.Apply();

            return view;
        }

        public int SelectedIndex
        {
            get
            {
                return _selectedIndex;
            }
            set
            {
                _selectedIndex = value;
                // A negative index, such as -1, is stored but leaves the list's checked row as it
                // was.
                if (_selectedIndex >= 0)
                {
                    _navigationItemsListView.SetItemChecked(_selectedIndex, true);
                }
            }
        }

        private int _selectedIndex;
    }
}
