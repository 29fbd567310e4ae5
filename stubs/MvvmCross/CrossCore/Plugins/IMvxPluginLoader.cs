// Stand-in for MvvmCross's IMvxPluginLoader (Cirrious.CrossCore.Plugins): loads a plug-in's services.
namespace Cirrious.CrossCore.Plugins
{
    public interface IMvxPluginLoader
    {
        void EnsureLoaded();
    }
}
