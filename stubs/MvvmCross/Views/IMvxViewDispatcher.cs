// Stand-in for MvvmCross's IMvxViewDispatcher (Cirrious.MvvmCross.Views): shows a view model's view on the UI thread.
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.ViewModels;

namespace Cirrious.MvvmCross.Views
{
    public interface IMvxViewDispatcher : IMvxMainThreadDispatcher
    {
        bool ShowViewModel(MvxViewModelRequest request);
    }
}
