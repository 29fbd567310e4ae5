// Stand-in for MvvmCross's IMvxAndroidCurrentTopActivity (Cirrious.CrossCore.Droid.Platform): the activity on top.
using Android.App;

namespace Cirrious.CrossCore.Droid.Platform
{
    public interface IMvxAndroidCurrentTopActivity
    {
        Activity Activity { get; }
    }
}
