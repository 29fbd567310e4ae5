/*
 * Generic base dialog fragment that carries a view model typed to a given MvvmCross view model.
 */
using Android.OS;
using Android.Views;
using Cirrious.MvvmCross.Droid.FullFragging.Fragments;
using Cirrious.MvvmCross.ViewModels;

namespace Client.UI.Android.Views
{
    public class DialogView<TViewModel> : MvxDialogFragment
        where TViewModel : MvxViewModel
    {
        public TViewModel ViewModel { get; set; }
    }
}
