// Stand-in for Java.Lang.Object of the Android binding: the base of every Java-side object. Here it
// wraps nothing (Handle is zero) unless it crosses to the Java side of the JNI stand-in (Object.Jni.cs);
// a string converts to it implicitly as in the binding.
using System;
using Android.Runtime;

namespace Java.Lang
{
    public partial class Object : IJavaObject, IDisposable
    {
        public Object()
        {
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            SetHandle(handle, transfer);
        }

        public IntPtr Handle { get; protected set; }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public static implicit operator Object(string value)
        {
            return value == null ? null : new String(value);
        }

        public static explicit operator string(Object value)
        {
            return value?.ToString();
        }
    }
}
