// Stand-in for Android.Provider.Settings.Secure: the secure settings of the one device that this
// stand-in is (its fixed ANDROID_ID).
using Android.Content;

namespace Android.Provider
{
    public sealed class Settings : Java.Lang.Object
    {
        public sealed class Secure : Java.Lang.Object
        {
            public const string AndroidId = "android_id";

            public static string GetString(ContentResolver resolver, string name)
            {
                return name == AndroidId ? "9f3b6c2a71d04e58" : null;
            }
        }
    }
}
