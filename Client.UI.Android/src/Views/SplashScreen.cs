using Android.App;
using Android.Content.PM;
using Cirrious.MvvmCross.Droid.Views;

namespace Client.UI.Android.Views
{
    /// <summary>
    /// Splash screen activity
    /// </summary>
    [Activity(Label = "@string/AppName", MainLauncher = true, NoHistory = true, Theme = "@android:style/Theme.Light.NoTitleBar")]
    public class SplashScreen : MvxSplashScreenActivity
    {
        public SplashScreen()
            : base(Resource.Layout.SplashScreen)// Setup splash screen with custom layout.
        {
        }
    }
}
