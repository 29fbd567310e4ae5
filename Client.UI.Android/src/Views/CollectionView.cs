/*
 * Shows the collection page as a fragment whose layout holds an MvvmCross list of groups. Its
 * CollectionAdapter gives each group's nested grid an adapter of the same kind and hooks each
 * item's menu icon to a popup. The popup runs the bind, unbind or delete command of that item's
 * view model. The options menu adds a search box that passes text on only when CanSearch accepts
 * it, and a refresh button that runs RefreshCommand.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Client.UI.Portable.ViewModels;

namespace Client.UI.Android.Views
{
    /// <summary>
    /// The collection: subscription groups with their items, search and refresh in the action bar, an
    /// item's bind, unbind and delete in its menu
    /// </summary>
    public class CollectionView : PageView<CollectionViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState, Resource.Layout.CollectionView);
            var listView = view.FindViewById<MvxListView>(Resource.Id.CollectionViewListView);
            // Without this adapter, the group grids and item menu icons that CreateBindableView
            // sets up would not be wired.
            listView.Adapter = new CollectionAdapter(Activity, BindingContext);
            return view;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.CollectionMenu, menu);
            var searchView = (SearchView) menu.FindItem(Resource.Id.CollectionMenuSearchView).ActionView;
            // A text change is searched only if CanSearch accepts it; rejected text triggers
            // nothing.
            searchView.QueryTextChange += (sender, e) =>
            {
                if (ViewModel.CanSearch(e.NewText))
                {
                    ViewModel.Search(e.NewText);
                }
            };
            base.OnCreateOptionsMenu(menu, inflater);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Only the refresh button is handled here; true marks it consumed, and other items go
            // to the base fragment.
            if (item.ItemId == Resource.Id.CollectionMenuRefreshButton)
            {
                ViewModel.RefreshCommand.Execute();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        private static void ShowItemMenu(Context context, View anchor, CollectionItemViewModel item)
        {
            var popupMenu = new PopupMenu(context, anchor);
            popupMenu.Inflate(Resource.Menu.CollectionItemMenu);
            // Each choice is hidden unless the item's flag allows it, so the menu may show none of
            // the three.
            popupMenu.Menu.FindItem(Resource.Id.CollectionItemMenuBind).SetVisible(item.IsCanBind);
            popupMenu.Menu.FindItem(Resource.Id.CollectionItemMenuUnbind).SetVisible(item.IsCanUnbind);
            popupMenu.Menu.FindItem(Resource.Id.CollectionItemMenuDelete).SetVisible(item.IsCanDelete);
            popupMenu.MenuItemClick += (sender, e) =>
            {
                switch (e.Item.ItemId)
                {
                    case Resource.Id.CollectionItemMenuBind:
                        item.BindCommand.Execute();
                        break;
                    case Resource.Id.CollectionItemMenuUnbind:
                        item.UnbindCommand.Execute();
                        break;
                    case Resource.Id.CollectionItemMenuDelete:
                        item.DeleteCommand.Execute();
                        break;
                }
            };
            popupMenu.Show();
        }

        // Groups and their items: a group's grid gets this adapter too, an item's menu button shows its menu.
        private class CollectionAdapter : MvxAdapter
        {
            public CollectionAdapter(Context context, IMvxAndroidBindingContext bindingContext)
                : base(context, bindingContext)
            {
            }

            /// <summary>
            /// A view whose template has a CollectionGroupGridView is a group; its grid gets a
            /// nested adapter of this same class, so the grid's items get their menu wiring too.
            /// </summary>
            protected override IMvxListItemView CreateBindableView(object dataContext, int templateId)
            {
                var listItem = base.CreateBindableView(dataContext, templateId);
                var view = (View) listItem;
                var gridView = view.FindViewById<MvxGridView>(Resource.Id.CollectionGroupGridView);
                if (gridView != null)
                {
                    gridView.Adapter = new CollectionAdapter(Context, BindingContext);
                }
                var menuView = view.FindViewById(Resource.Id.CollectionItemOpenMenuImageView);
                if (menuView != null)
                {
                    // DataContext is read when the icon is clicked, not when the view is built, so
                    // the menu follows whatever item the view is bound to at that moment.
                    menuView.Click += (sender, e) => ShowItemMenu(Context, menuView, (CollectionItemViewModel) listItem.DataContext);
                }
                return listItem;
            }
        }
    }
}
