// Stand-in for MvvmCross's IMvxMainThreadDispatcher (Cirrious.CrossCore.Core): runs an action on the UI thread.
using System;

namespace Cirrious.CrossCore.Core
{
    public interface IMvxMainThreadDispatcher
    {
        bool RequestMainThreadAction(Action action);
    }
}
