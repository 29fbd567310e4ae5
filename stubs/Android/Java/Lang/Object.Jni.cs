// Stand-in for the JNI part of Java.Lang.Object of the Android binding (see Android.Runtime.JNIEnv):
// the handle of the Java object that a managed peer stands for, one peer for each Java object, and the
// threshold class and type that tell a binding's call of an override's base to go to Java.
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.Runtime;

namespace Java.Lang
{
    public partial class Object
    {
        private static readonly Dictionary<object, Object> Peers = new Dictionary<object, Object>(ReferenceEqualityComparer.Instance);

        protected virtual IntPtr ThresholdClass => IntPtr.Zero;

        protected virtual Type ThresholdType => typeof(Object);

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
        {
            return GetObject<T>(handle, transfer);
        }

        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
        {
            return (T) GetObject(handle, transfer, typeof(T));
        }

        // The managed peer of a Java object; made (of the type asked for) if it has none yet.
        internal static IJavaObject GetObject(IntPtr handle, JniHandleOwnership transfer, Type type)
        {
            var target = JNIEnv.Deref(handle);
            var peer = target as IJavaObject;
            if (target == null)
            {
                return null;
            }
            lock (Peers)
            {
                if (peer == null && Peers.TryGetValue(target, out var known))
                {
                    peer = known;
                }
                if (peer == null)
                {
                    var constructor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] {typeof(IntPtr), typeof(JniHandleOwnership)}, null)
                                      ?? throw new NotSupportedException("no managed peer for " + type);
                    return (IJavaObject) constructor.Invoke(BindingFlags.DoNotWrapExceptions, null, new object[] {handle, transfer}, null);
                }
            }
            if (transfer == JniHandleOwnership.TransferLocalRef)
            {
                JNIEnv.DeleteLocalRef(handle);
            }
            return peer;
        }

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            var target = JNIEnv.Deref(value);
            Handle = transfer == JniHandleOwnership.DoNotTransfer ? JNIEnv.NewRef(target) : value;
            if (target != null)
            {
                lock (Peers)
                {
                    Peers[target] = this;
                }
            }
        }

        // An object of this stand-in with no Java class behind it is its own Java object.
        internal IntPtr PeerHandle()
        {
            lock (Peers)
            {
                if (Handle == IntPtr.Zero)
                {
                    Handle = JNIEnv.NewRef(new WeakReference(this));
                }
                return Handle;
            }
        }
    }
}
