// Stand-in for Android's SslError (Android.Net.Http): only named by the Crosswalk binding's signatures.
namespace Android.Net.Http
{
    public class SslError : Java.Lang.Object
    {
    }
}
