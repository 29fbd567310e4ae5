// Stand-in for Java.Lang.Enum of the Android binding: the base of a bound Java enum (one managed peer
// for each constant, made by the JNI stand-in).
using System;
using Android.Runtime;

namespace Java.Lang
{
    public abstract class Enum : Object
    {
        protected Enum(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
