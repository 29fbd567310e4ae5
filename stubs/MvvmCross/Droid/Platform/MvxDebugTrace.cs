// Stand-in for MvvmCross's MvxDebugTrace (Cirrious.MvvmCross.Droid.Platform): writes the framework's
// diagnostics to System.Diagnostics.Trace.
using Cirrious.CrossCore.Platform;

namespace Cirrious.MvvmCross.Droid.Platform
{
    public class MvxDebugTrace : IMvxTrace
    {
        public void Trace(MvxTraceLevel level, string tag, string message)
        {
            System.Diagnostics.Trace.WriteLine(tag + ": " + level + ": " + message);
        }
    }
}
