// Stand-in for Xamarin.Android's JNINativeWrapper (Android.Runtime): the delegate of a native callback
// is handed to the Java side as it is; an exception in it goes on to the Java side's caller.
using System;

namespace Android.Runtime
{
    public static class JNINativeWrapper
    {
        public static Delegate CreateDelegate(Delegate dlg)
        {
            return dlg;
        }
    }
}
