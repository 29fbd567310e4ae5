// Stand-in for MvvmCross's MvxAndroidTask (Cirrious.CrossCore.Droid.Platform): base of services that start
// an activity from the one on top, on the UI thread.
using Android.Content;
using Cirrious.CrossCore.Core;

namespace Cirrious.CrossCore.Droid.Platform
{
    public class MvxAndroidTask : MvxMainThreadDispatchingObject
    {
        protected void StartActivity(Intent intent)
        {
            InvokeOnMainThread(() => Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity.StartActivity(intent));
        }
    }
}
