using System;
using Android.Runtime;

namespace Org.Xwalk.Core
{
    // Binding of the Java class org.xwalk.core.XWalkNavigationHistory, which XWalkView.NavigationHistory
    // hands out; none of its members is used.
    [Register("org/xwalk/core/XWalkNavigationHistory", DoNotGenerateAcw = true)]
    public class XWalkNavigationHistory : global::Java.Lang.Object
    {
        protected XWalkNavigationHistory(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }
}
