// Stand-in for MvvmCross's MvxTraceLevel (Cirrious.CrossCore.Platform).
namespace Cirrious.CrossCore.Platform
{
    public enum MvxTraceLevel
    {
        Diagnostic,
        Warning,
        Error
    }
}
