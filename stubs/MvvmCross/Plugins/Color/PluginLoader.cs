// Stand-in for MvvmCross's Color plug-in loader (Cirrious.MvvmCross.Plugins.Color): named by the app's
// bootstrap; nothing in the app calls the plug-in's services, so loading registers nothing.
using Cirrious.CrossCore.Plugins;

namespace Cirrious.MvvmCross.Plugins.Color
{
    public class PluginLoader : IMvxPluginLoader
    {
        public void EnsureLoaded()
        {
        }
    }
}
