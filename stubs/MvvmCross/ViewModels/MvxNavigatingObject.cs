// Stand-in for MvvmCross's MvxNavigatingObject (Cirrious.MvvmCross.ViewModels): asks the view dispatcher
// to show the view of a view model type.
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Views;

namespace Cirrious.MvvmCross.ViewModels
{
    public abstract class MvxNavigatingObject : MvxNotifyPropertyChanged
    {
        protected bool ShowViewModel<TViewModel>() where TViewModel : IMvxViewModel
        {
            return Mvx.Resolve<IMvxViewDispatcher>().ShowViewModel(new MvxViewModelRequest(typeof (TViewModel)));
        }
    }
}
