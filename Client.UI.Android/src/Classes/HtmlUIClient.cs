/*
 * Attaches a Crosswalk UI client to a view; its fullscreen toggle override only defers to the base
 * class.
 */
using Android.Webkit;
using Org.Xwalk.Core;

namespace Client.UI.Android.Classes
{
    public class HtmlUIClient : XWalkUIClient
    {
        public HtmlUIClient(XWalkView view) : base(view)
        {
        }

        public override void OnFullscreenToggled(XWalkView view, bool p1)
        {
            base.OnFullscreenToggled(view, p1);
        }
    }
}
