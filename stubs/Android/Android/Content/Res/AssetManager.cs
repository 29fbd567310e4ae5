// Stand-in for Android's AssetManager (Android.Content.Res): the app's assets, embedded as Assets/<name>
// (see Resources.cs for the convention).
using System.IO;

namespace Android.Content.Res
{
    public sealed class AssetManager : Java.Lang.Object
    {
        internal AssetManager()
        {
        }

        public Stream Open(string fileName)
        {
            return Resources.App.Asset(fileName);
        }
    }
}
