// Stand-in for MvvmCross's PictureChooser plug-in loader (Cirrious.MvvmCross.Plugins.PictureChooser): named by the app's
// bootstrap; nothing in the app calls the plug-in's services, so loading registers nothing.
using Cirrious.CrossCore.Plugins;

namespace Cirrious.MvvmCross.Plugins.PictureChooser
{
    public class PluginLoader : IMvxPluginLoader
    {
        public void EnsureLoaded()
        {
        }
    }
}
