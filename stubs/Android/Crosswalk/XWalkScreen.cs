// Part of the Crosswalk stand-in, and no Crosswalk or Android API: what the Device (the phone) sees of
// a Crosswalk web view, and a tap on a link in its page.
using System;
using Android.Runtime;
using Android.Views;

namespace Crosswalk
{
    public static class XWalkScreen
    {
        // The page that the view shows (title, URL, links numbered from 0), or null.
        public static string Page(View view)
        {
            return (JNIEnv.Deref(view.Handle) as XWalkView)?.Page;
        }

        // Follows the n-th link of the page in the view or in a view inside it, as a tap does.
        public static void TapLink(View view, int index)
        {
            var found = Find(view) ?? throw new InvalidOperationException("no web page in the view");
            found.TapLink(index);
        }

        private static XWalkView Find(View view)
        {
            var found = JNIEnv.Deref(view.Handle) as XWalkView;
            for (var i = 0; found == null && view is ViewGroup group && i < group.ChildCount; i++)
            {
                found = Find(group.GetChildAt(i));
            }
            return found;
        }
    }
}
