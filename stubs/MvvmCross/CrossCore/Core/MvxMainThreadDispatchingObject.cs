// Stand-in for MvvmCross's MvxMainThreadDispatchingObject (Cirrious.CrossCore.Core): hands actions to the
// registered IMvxMainThreadDispatcher; with none registered (no UI), runs them at once.
using System;

namespace Cirrious.CrossCore.Core
{
    public abstract class MvxMainThreadDispatchingObject
    {
        protected void InvokeOnMainThread(Action action)
        {
            OnMainThread(action);
        }

        internal static void OnMainThread(Action action)
        {
            IMvxMainThreadDispatcher dispatcher;
            if (Mvx.TryResolve(out dispatcher))
                dispatcher.RequestMainThreadAction(action);
            else
                action();
        }
    }
}
