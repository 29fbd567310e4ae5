/*
 * Shows a dialog whose layout is bound to a PostSharingViewModel supplied at construction.
 * OnCreateDialog sets that view model as the data context, makes sure a binding context exists,
 * then inflates the layout through the binding inflater. The inflated view is wrapped in an alert
 * dialog that has only a Cancel button.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Client.UI.Portable.ViewModels;

namespace Client.UI.Android.Views
{
    public class SelectUsersView : DialogView<PostSharingViewModel>
    {
        private AlertDialog _dialog;
        public SelectUsersView(PostSharingViewModel viewModel)
        {
            ViewModel = viewModel;
        }


        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // Set before inflating so the layout's bindings resolve against this view model.
            DataContext = ViewModel;
            EnsureBindingContextSet(savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.SelectUsersView, null);

            var builder = new AlertDialog.Builder(Activity)
                .SetView(view)
                .SetNegativeButton(Resource.String.Cancel, NegativeButtonClick);
            _dialog = builder.Create();

            return _dialog;
        }

        void NegativeButtonClick(object sender, DialogClickEventArgs dialogClickEventArgs)
        {
            //Cancel is not used
        }
    }
}
