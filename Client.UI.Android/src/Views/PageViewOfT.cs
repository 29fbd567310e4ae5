/*
 * Exposes the base PageView's view model typed as TViewModel: the getter casts the stored value
 * and the setter stores it unchanged.
 */
using Cirrious.MvvmCross.ViewModels;

namespace Client.UI.Android.Views
{
    public class PageView<TViewModel> : PageView
        where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get { return (TViewModel) base.ViewModel; }
            set { base.ViewModel = value; }
        }
    }
}
