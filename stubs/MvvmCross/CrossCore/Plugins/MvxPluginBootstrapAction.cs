// Stand-in for MvvmCross's MvxPluginBootstrapAction<TLoader> (Cirrious.CrossCore.Plugins): a bootstrap
// action that loads the plug-in of the given loader.
using Cirrious.CrossCore.Platform;

namespace Cirrious.CrossCore.Plugins
{
    public class MvxPluginBootstrapAction<TLoader> : IMvxBootstrapAction
        where TLoader : IMvxPluginLoader, new()
    {
        public virtual void Run()
        {
            new TLoader().EnsureLoaded();
        }
    }
}
