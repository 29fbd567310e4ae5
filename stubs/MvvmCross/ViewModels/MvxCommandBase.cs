// Stand-in for MvvmCross's MvxCommandBase (Cirrious.MvvmCross.ViewModels): what MvxCommand and MvxCommand<T>
// share, CanExecuteChanged, raised on the UI thread.
using System;
using Cirrious.CrossCore.Core;

namespace Cirrious.MvvmCross.ViewModels
{
    public abstract class MvxCommandBase : MvxMainThreadDispatchingObject
    {
        public event EventHandler CanExecuteChanged;

        public void RaiseCanExecuteChanged()
        {
            InvokeOnMainThread(() =>
            {
                var handler = CanExecuteChanged;
                if (handler != null)
                    handler(this, EventArgs.Empty);
            });
        }
    }
}
