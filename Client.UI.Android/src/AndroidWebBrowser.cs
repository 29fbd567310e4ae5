/*
 * Opens a URL in whichever app handles a view intent, using the activity-starting helper of the
 * MvvmCross Android task base.
 */
using Android.Net;
using Android.Content;
using Cirrious.CrossCore.Droid.Platform;
using Client.UI.Portable.ViewModels;

namespace Client.UI.Android
{
    public class AndroidWebBrowser : MvxAndroidTask, IWebBrowser
    {
        public void ShowWebPage(string url)
        {
            var intent = new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(url));
            StartActivity(intent);
        }
    }
}
