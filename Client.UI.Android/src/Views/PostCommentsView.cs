/*
 * Shows a post's comments in an alert dialog. The fragment binds to the post's view model,
 * inflates the comments layout with bindings, and gives the layout's list a PostCommentsAdapter
 * that shares the fragment's binding context. The built dialog is kept and returned to the
 * platform.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Droid.FullFragging.Fragments;
using Client.UI.Android.Classes.Adapters;
using Client.UI.Portable.ViewModels;
using Cirrious.MvvmCross.Binding.Droid.Views;

namespace Client.UI.Android.Views
{
    public class PostCommentsView : DialogView<PostViewModel>
    {
        private AlertDialog _dialog;
        public PostCommentsView(PostViewModel viewModel, bool editTextFocused = false)
        {
            ViewModel = viewModel;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // The data context and binding context are set before inflating, so the inflated views
            // bind to this post's view model.
            DataContext = ViewModel;
            EnsureBindingContextSet(savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.PostCommentsView, null);

            var listView = view.FindViewById<MvxListView>(Resource.Id.PostCommentsListView);

            // The adapter gets the fragment's binding context, so its comment rows bind within the
            // same context.
            listView.Adapter = new PostCommentsAdapter(Activity, BindingContext);

            var builder = new AlertDialog.Builder(Activity).SetView(view);
            _dialog = builder.Create();

            var set = this.CreateBindingSet<PostCommentsView, PostViewModel>();
            set.Apply();

            return _dialog;
        }
    }
}
