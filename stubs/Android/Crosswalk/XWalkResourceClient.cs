// Stand-in for the Java side of Crosswalk's org.xwalk.core.XWalkResourceClient, which the web view
// reports a load to (see XWalkView). By itself it takes over no link, serves no page (the view then
// loads it itself) and does nothing with the reports; an app's subclass overrides these.
using Android.Runtime;

namespace Crosswalk
{
    [Register("org/xwalk/core/XWalkResourceClient")]
    internal class XWalkResourceClient : JavaObject
    {
        private const string ViewAndUrl = "(Lorg/xwalk/core/XWalkView;Ljava/lang/String;)";

        [Register("<init>", "(Lorg/xwalk/core/XWalkView;)V", "")]
        private void Init(JavaObject view)
        {
        }

        [Register("shouldOverrideUrlLoading", ViewAndUrl + "Z", "")]
        private bool ShouldOverrideUrlLoading(JavaObject view, string url)
        {
            return false;
        }

        [Register("shouldInterceptLoadRequest", ViewAndUrl + "Landroid/webkit/WebResourceResponse;", "")]
        private object ShouldInterceptLoadRequest(JavaObject view, string url)
        {
            return null;
        }

        [Register("onLoadStarted", ViewAndUrl + "V", "")]
        private void OnLoadStarted(JavaObject view, string url)
        {
        }

        [Register("onProgressChanged", "(Lorg/xwalk/core/XWalkView;I)V", "")]
        private void OnProgressChanged(JavaObject view, int progress)
        {
        }

        [Register("onLoadFinished", ViewAndUrl + "V", "")]
        private void OnLoadFinished(JavaObject view, string url)
        {
        }

        [Register("onReceivedLoadError", "(Lorg/xwalk/core/XWalkView;ILjava/lang/String;Ljava/lang/String;)V", "")]
        private void OnReceivedLoadError(JavaObject view, int errorCode, string description, string failingUrl)
        {
        }
    }
}
