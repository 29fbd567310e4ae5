using Android.Runtime;

namespace Org.Xwalk.Core
{
    // Binding of the Java interface org.xwalk.core.XWalkJavascriptResult, which
    // XWalkUIClient.OnJavascriptModalDialog hands on; none of its members is used.
    [Register("org/xwalk/core/XWalkJavascriptResult", DoNotGenerateAcw = true)]
    public interface IXWalkJavascriptResult : IJavaObject
    {
    }
}
