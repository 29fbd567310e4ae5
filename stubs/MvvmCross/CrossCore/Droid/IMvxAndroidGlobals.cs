// Stand-in for MvvmCross's IMvxAndroidGlobals (Cirrious.CrossCore.Droid): the application context, given by the setup.
using Android.Content;

namespace Cirrious.CrossCore.Droid
{
    public interface IMvxAndroidGlobals
    {
        Context ApplicationContext { get; }
    }
}
