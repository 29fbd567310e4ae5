// Stand-in for Xamarin.Android's JValue (Android.Runtime): one argument of a JNI call, read by the
// JNI stand-in after the called method's signature.
using System;

namespace Android.Runtime
{
    public struct JValue
    {
        internal readonly IntPtr Reference;
        internal readonly long Integer;
        internal readonly double Real;

        public JValue(IntPtr value) : this()
        {
            Reference = value;
        }

        public JValue(IJavaObject value) : this()
        {
            Reference = JNIEnv.HandleOf(value);
        }

        public JValue(bool value) : this()
        {
            Integer = value ? 1 : 0;
        }

        public JValue(int value) : this()
        {
            Integer = value;
        }

        public JValue(float value) : this()
        {
            Real = value;
        }
    }
}
