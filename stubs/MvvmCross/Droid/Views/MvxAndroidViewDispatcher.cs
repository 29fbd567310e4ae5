// Stand-in for MvvmCross's Android view dispatcher (Cirrious.MvvmCross.Droid.Views): the UI thread is the
// main Looper's; actions from other threads are posted to it, and view model requests go to the presenter there.
using System;
using Android.OS;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;

namespace Cirrious.MvvmCross.Droid.Views
{
    public class MvxAndroidViewDispatcher : IMvxViewDispatcher
    {
        private readonly MvxAndroidViewPresenter _presenter;

        public MvxAndroidViewDispatcher(MvxAndroidViewPresenter presenter)
        {
            _presenter = presenter;
        }

        public bool RequestMainThreadAction(Action action)
        {
            if (Looper.MyLooper() == Looper.MainLooper)
                action();
            else
                new Handler(Looper.MainLooper).Post(action);
            return true;
        }

        public bool ShowViewModel(MvxViewModelRequest request)
        {
            return RequestMainThreadAction(() => _presenter.Show(request));
        }
    }
}
