// Stand-in for Android's Message (Android.OS): only named by the Crosswalk binding's signatures.
namespace Android.OS
{
    public sealed class Message : Java.Lang.Object
    {
    }
}
