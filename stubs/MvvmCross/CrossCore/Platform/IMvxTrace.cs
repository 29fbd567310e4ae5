// Stand-in for MvvmCross's IMvxTrace (Cirrious.CrossCore.Platform): where the framework writes its diagnostics.
namespace Cirrious.CrossCore.Platform
{
    public interface IMvxTrace
    {
        void Trace(MvxTraceLevel level, string tag, string message);
    }
}
