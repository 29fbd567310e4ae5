// Stand-in for the Chance UserInteraction plug-in loader (Chance.MvvmCross.Plugins.UserInteraction): named by
// the app's bootstrap; the app shows its dialogs through its own IUserInteractionService and calls none of
// the plug-in's services, so loading registers nothing.
using Cirrious.CrossCore.Plugins;

namespace Chance.MvvmCross.Plugins.UserInteraction
{
    public class PluginLoader : IMvxPluginLoader
    {
        public void EnsureLoaded()
        {
        }
    }
}
