/*
 * Makes MvvmCross load the PictureChooser plugin loader during setup bootstrap.
 */
using Cirrious.CrossCore.Plugins;

namespace Client.UI.Android.Bootstrap
{
    public class PictureChooserPluginBootstrap
        : MvxPluginBootstrapAction<Cirrious.MvvmCross.Plugins.PictureChooser.PluginLoader>
    {
    }
}
