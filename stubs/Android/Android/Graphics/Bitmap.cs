// Stand-in for Android's Bitmap (Android.Graphics): only named by the Crosswalk binding's signatures.
namespace Android.Graphics
{
    public sealed class Bitmap : Java.Lang.Object
    {
    }
}
