/*
 * Makes MvvmCross load the Color plugin's loader during setup bootstrap.
 */
using Cirrious.CrossCore.Plugins;

namespace Client.UI.Android.Bootstrap
{
    public class ColorPluginBootstrap
        : MvxPluginBootstrapAction<Cirrious.MvvmCross.Plugins.Color.PluginLoader>
    {
    }
}
