/*
 * Makes MvvmCross load the UserInteraction plugin loader during setup bootstrap.
 */
using Cirrious.CrossCore.Plugins;

namespace Client.UI.Android.Bootstrap
{
    public class UserInteractionPluginBootstrap
        : MvxPluginBootstrapAction<Chance.MvvmCross.Plugins.UserInteraction.PluginLoader>
    {
    }
}
