// Stand-in for the Java side of Crosswalk's org.xwalk.core.XWalkUIClient, which the web view tells of
// a page's start, title and stop (and of full screen, which never comes here: no video plays), with
// its enums. By itself it does nothing with them; an app's subclass overrides these.
using Android.Runtime;

namespace Crosswalk
{
    /// <summary>
    /// Each method is bound to the Java name and signature in its Register attribute. Each nested
    /// class is a Java enum with one static peer per constant, built from the constant's Java name
    /// and ordinal.
    /// </summary>
    [Register("org/xwalk/core/XWalkUIClient")]
    internal class XWalkUIClient : JavaObject
    {
        [Register("<init>", "(Lorg/xwalk/core/XWalkView;)V", "")]
        private void Init(JavaObject view)
        {
        }

        [Register("onPageLoadStarted", "(Lorg/xwalk/core/XWalkView;Ljava/lang/String;)V", "")]
        private void OnPageLoadStarted(JavaObject view, string url)
        {
        }

        [Register("onReceivedTitle", "(Lorg/xwalk/core/XWalkView;Ljava/lang/String;)V", "")]
        private void OnReceivedTitle(JavaObject view, string title)
        {
        }

        [Register("onPageLoadStopped", "(Lorg/xwalk/core/XWalkView;Ljava/lang/String;Lorg/xwalk/core/XWalkUIClient$LoadStatus;)V", "")]
        private void OnPageLoadStopped(JavaObject view, string url, LoadStatus status)
        {
        }

        [Register("onFullscreenToggled", "(Lorg/xwalk/core/XWalkView;Z)V", "")]
        private void OnFullscreenToggled(JavaObject view, bool enterFullscreen)
        {
        }

        [Register("org/xwalk/core/XWalkUIClient$ConsoleMessageType")]
        internal sealed class ConsoleMessageType : JavaEnum
        {
            [Register("DEBUG")] internal static ConsoleMessageType Debug = new ConsoleMessageType("DEBUG", 0);
            [Register("ERROR")] internal static ConsoleMessageType Error = new ConsoleMessageType("ERROR", 1);
            [Register("INFO")] internal static ConsoleMessageType Info = new ConsoleMessageType("INFO", 2);
            [Register("LOG")] internal static ConsoleMessageType Log = new ConsoleMessageType("LOG", 3);
            [Register("WARNING")] internal static ConsoleMessageType Warning = new ConsoleMessageType("WARNING", 4);

            private ConsoleMessageType(string name, int ordinal) : base(name, ordinal)
            {
            }
        }

        [Register("org/xwalk/core/XWalkUIClient$InitiateBy")]
        internal sealed class InitiateBy : JavaEnum
        {
            [Register("BY_USER_GESTURE")] internal static InitiateBy ByUserGesture = new InitiateBy("BY_USER_GESTURE", 0);
            [Register("BY_JAVASCRIPT")] internal static InitiateBy ByJavascript = new InitiateBy("BY_JAVASCRIPT", 1);

            private InitiateBy(string name, int ordinal) : base(name, ordinal)
            {
            }
        }

        [Register("org/xwalk/core/XWalkUIClient$JavascriptMessageType")]
        internal sealed class JavascriptMessageType : JavaEnum
        {
            [Register("JAVASCRIPT_ALERT")] internal static JavascriptMessageType Alert = new JavascriptMessageType("JAVASCRIPT_ALERT", 0);
            [Register("JAVASCRIPT_CONFIRM")] internal static JavascriptMessageType Confirm = new JavascriptMessageType("JAVASCRIPT_CONFIRM", 1);
            [Register("JAVASCRIPT_PROMPT")] internal static JavascriptMessageType Prompt = new JavascriptMessageType("JAVASCRIPT_PROMPT", 2);
            [Register("JAVASCRIPT_BEFOREUNLOAD")] internal static JavascriptMessageType BeforeUnload = new JavascriptMessageType("JAVASCRIPT_BEFOREUNLOAD", 3);

            private JavascriptMessageType(string name, int ordinal) : base(name, ordinal)
            {
            }
        }

        [Register("org/xwalk/core/XWalkUIClient$LoadStatus")]
        internal sealed class LoadStatus : JavaEnum
        {
            [Register("FINISHED")] internal static LoadStatus Finished = new LoadStatus("FINISHED", 0);
            [Register("FAILED")] internal static LoadStatus Failed = new LoadStatus("FAILED", 1);
            [Register("CANCELLED")] internal static LoadStatus Cancelled = new LoadStatus("CANCELLED", 2);

            private LoadStatus(string name, int ordinal) : base(name, ordinal)
            {
            }
        }
    }
}
