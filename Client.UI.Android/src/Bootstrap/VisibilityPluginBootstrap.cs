/*
 * Makes MvvmCross load the Visibility plugin loader during setup bootstrap.
 */
using Cirrious.CrossCore.Plugins;

namespace Client.UI.Android.Bootstrap
{
    public class VisibilityPluginBootstrap
        : MvxPluginBootstrapAction<Cirrious.MvvmCross.Plugins.Visibility.PluginLoader>
    {
    }
}
