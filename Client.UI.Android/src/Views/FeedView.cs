/*
 * A fragment that shows a list of posts for a FeedViewModel, with a text box and a sharing button,
 * and moves the host MainView's right panel in step with the view model. OnCreateView finds the
 * widgets and binds the view model's IsVisible and SelectedPost.Index to the IsViewVisible and
 * SelectedIndex properties, whose setters drive the panel, keyboard and list. OnStart subscribes
 * to the sharing button, the Posts collection, each post's NewCommentEditStarted event and the
 * drawer's close event, and OnStop removes the same handlers before calling ViewModel.Stop. Those
 * two calls must stay paired so handlers are not added twice.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using System;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Cirrious.MvvmCross.Binding.BindingContext;
using Android.Views.InputMethods;
using System.Collections.Specialized;
using Client.UI.Portable.ViewModels;
using Client.UI.Android.Classes.Adapters;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Client.UI.Android.Classes;

namespace Client.UI.Android.Views
{
    public class FeedView : PageView<FeedViewModel>
    {
        #region private members

        private EditText _editText;
        private MvxListView _postsListView;
        private bool _isViewVisible;
        private ImageView _editPostSharingImageButton;
        private int _selectedIndex;
      
        #endregion

        #region lifecycle

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState, Resource.Layout.FeedView);
            _editText = view.FindViewById<EditText>(Resource.Id.FeedViewEditText);
            _postsListView = view.FindViewById<MvxListView>(Resource.Id.FeedViewListView);
            // The adapter gets the fragment's binding context so that list rows can bind to the
            // post view models.
            _postsListView.Adapter = new FeedViewListAdapter(Activity, BindingContext);
            _editPostSharingImageButton = view.FindViewById<ImageView>(Resource.Id.FeedViewOpenSelectUserViewImageView);
            var set = this.CreateBindingSet<FeedView, FeedViewModel>();
            // OneWay: the view model's IsVisible drives the setter below, and the setter never
            // writes back to the view model.
            set.Bind(this).For(x => x.IsViewVisible).To(x => x.IsVisible).OneWay();
            // Selecting a post in the view model checks and scrolls to its row through the
            // SelectedIndex setter.
            set.Bind(this).For(x => x.SelectedIndex).To(x => x.SelectedPost.Index);
            set.Apply();
            return view;
        }

        private void OnDrawerClosed(object sender, DrawerLayout.DrawerClosedEventArgs e)
        {
            // FindViewById returns null when the closed drawer does not contain the feed root
            // layout, so closing any other drawer is ignored.
            var feedLayout = e.DrawerView.FindViewById<RelativeLayout>(Resource.Id.FeedViewRootRelativeLayout);
            if (feedLayout != null)
            {
                // Through the OneWay binding set in OnCreateView, this reaches IsViewVisible,
                // which closes the right view and hides the keyboard.
                ViewModel.IsVisible = false;
            }
        }

        private void OnPostsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Add and Remove change subscriptions; other actions such as Replace, Move or
            // Reset leave the handlers as they are.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    if (e.NewItems != null)
                    {
                        // The foreach casts each item of the non-generic list to PostViewModel, so
                        // a list item of any other type throws InvalidCastException.
                        foreach (PostViewModel newItem in e.NewItems)
                        {
                            newItem.NewCommentEditStarted += OnPostNewCommentEditStarted;
                        }
                    }
                    break;

                case NotifyCollectionChangedAction.Remove:
                    if (e.OldItems != null)
                    {
                        foreach (PostViewModel oldItem in e.OldItems)
                        {
                            oldItem.NewCommentEditStarted -= OnPostNewCommentEditStarted;
                        }
                    }
                    break;
            }
        }

        #endregion

        #region public properties

        public bool IsViewVisible
        {
            get
            {
                return _isViewVisible;
            }
            set
            {
                _isViewVisible = value;
                // When the host activity is not a MainView, the setter only stores the value.
                var mainView = Activity as MainView;
                if (_isViewVisible)
                {
                    if (mainView != null)
                    {
                        mainView.OpenRightView();
                        // The edit text gets focus and the keyboard only when NewBinding is set.
                        if (ViewModel.NewBinding != null)
                        {
                            FocusOnEditText();
                        }
                    }
                }
                else
                {
                    if (mainView != null)
                    {
                        mainView.CloseRightView();
                        mainView.HideKeyboard();
                    }
                }
            }
        }

        #endregion

        #region public methods    

        public override void OnStart()
        {
            _editPostSharingImageButton.Click += OnNewPostSharingEditStarted;
            ViewModel.Posts.CollectionChanged += OnPostsCollectionChanged;
            foreach (var item in ViewModel.Posts)
            {
                item.NewCommentEditStarted += OnPostNewCommentEditStarted;
            }
            MainView.Drawer.DrawerClosed += OnDrawerClosed;
            // Loads at most once per start: it is skipped when the view model is already loaded,
            // is loading, or has no Uri.
            if (!ViewModel.IsLoaded && !ViewModel.IsLoading && ViewModel.Uri != null)
            {
                ViewModel.Load();
            }
            base.OnStart();
        }

        public override void OnStop()
        {
            _editPostSharingImageButton.Click -= OnNewPostSharingEditStarted;
            ViewModel.Posts.CollectionChanged -= OnPostsCollectionChanged;
            MainView.Drawer.DrawerClosed -= OnDrawerClosed;
            if (ViewModel.Posts != null)
            {
                foreach (var item in ViewModel.Posts)
                {
                    item.NewCommentEditStarted -= OnPostNewCommentEditStarted;
                }
            }
            // Called after every handler is removed, so no handler here runs for changes made
            // while stopping.
            ViewModel.Stop();
            base.OnStop();
        }

        public void OnPostNewCommentEditStarted(object s, NewCommentEditStartedEventArgs e)
        {
            // Each event opens a new PostCommentsView dialog for the post carried in the event,
            // under the tag post_comments_view.
            var view = new PostCommentsView(e.Post, false);
            view.Show(FragmentManager.BeginTransaction(), "post_comments_view");
        }

        public void FocusOnEditText()
        {
            if (_editText != null)
            {
                _editText.RequestFocus();
                ShowKeyboard();
            } 
        }

        public void ShowKeyboard()
        {
            if (_editText != null)
            {
                var im = (InputMethodManager)Activity.GetSystemService(global::Android.Content.Context.InputMethodService);
                // Implicit marks this as an implicit request to show the soft keyboard for
                // _editText.
                im.ShowSoftInput(_editText, ShowFlags.Implicit);
            }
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
                // A negative index, such as -1, is stored but selects and scrolls nothing; for
                // example 3 checks row 3 and smooth-scrolls to it.
                if (_selectedIndex >= 0)
                {
                    _postsListView.SetItemChecked(_selectedIndex, true);
                    _postsListView.SmoothScrollToPosition(_selectedIndex);
                }
            }
        }


        public void OnNewPostSharingEditStarted(object s, EventArgs e)
        {
            // Opens a SelectUsersView dialog over the view model's NewPostSharing under the tag
            // select_user_view.
            var view = new SelectUsersView(ViewModel.NewPostSharing);
            view.Show(FragmentManager, "select_user_view");
        }

        #endregion
    }
}
