// Stand-in for MvvmCross's Visibility plug-in loader (Cirrious.MvvmCross.Plugins.Visibility): registers the
// "Visibility" and "InvertedVisibility" value converters for bindings such as "Visibility Visibility(IsLoading)".
using Cirrious.CrossCore;
using Cirrious.CrossCore.Converters;
using Cirrious.CrossCore.Plugins;

namespace Cirrious.MvvmCross.Plugins.Visibility
{
    public class PluginLoader : IMvxPluginLoader
    {
        public void EnsureLoaded()
        {
            var converters = Mvx.Resolve<MvxValueConverterRegistry>();
            converters.AddOrOverwrite("Visibility", new MvxVisibilityValueConverter(false));
            converters.AddOrOverwrite("InvertedVisibility", new MvxVisibilityValueConverter(true));
        }
    }
}
