// Stand-in for MvvmCross's activity lifetime monitor (Cirrious.MvvmCross.Droid.Platform): MvxActivity tells it
// of its lifecycle, and it answers which activity is on top.
using Android.App;
using Cirrious.CrossCore.Droid.Platform;

namespace Cirrious.MvvmCross.Droid.Platform
{
    public class MvxAndroidCurrentTopActivity : IMvxAndroidCurrentTopActivity
    {
        private volatile Activity _activity;

        public Activity Activity
        {
            get { return _activity; }
        }

        public void OnCreateOrResume(Activity activity)
        {
            _activity = activity;
        }

        public void OnDestroy(Activity activity)
        {
            if (ReferenceEquals(_activity, activity))
                _activity = null;
        }
    }
}
