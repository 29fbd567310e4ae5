// Stand-in for MvvmCross's IMvxBootstrapAction (Cirrious.CrossCore.Platform): a class in the view assemblies
// that the setup finds and runs at start (the plug-in bootstraps).
namespace Cirrious.CrossCore.Platform
{
    public interface IMvxBootstrapAction
    {
        void Run();
    }
}
