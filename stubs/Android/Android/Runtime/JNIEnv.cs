// Stand-in for Xamarin.Android's JNIEnv (Android.Runtime): the calls that a binding makes to the Java
// side. There is no Java VM here: the Java side is plain C# (JavaClass, JavaObject and the classes that
// derive from it, such as the Crosswalk stand-in). A handle is a number that names one entry in a
// table: a Java object, a Java string (a C# string), an array, or (for good) a class, method or field.
// Each local reference is an entry of its own, freed by DeleteLocalRef; an object of this stand-in
// with no Java class behind it (a Context, a WebResourceResponse...) is its own Java object and holds
// a weak entry.
using System;
using System.Collections.Generic;

namespace Android.Runtime
{
    public static class JNIEnv
    {
        private static readonly Dictionary<IntPtr, object> Refs = new Dictionary<IntPtr, object>();
        private static readonly Dictionary<object, IntPtr> Ids = new Dictionary<object, IntPtr>();
        private static long _last;

        public static IntPtr FindClass(string classname, ref IntPtr cachedJniClassHandle)
        {
            if (cachedJniClassHandle == IntPtr.Zero)
            {
                cachedJniClassHandle = JavaClass.ForName(classname).Id;
            }
            return cachedJniClassHandle;
        }

        public static IntPtr GetMethodID(IntPtr kls, string name, string signature)
        {
            return ((JavaClass) Deref(kls)).Method(name, signature).Id;
        }

        public static IntPtr GetStaticMethodID(IntPtr kls, string name, string signature)
        {
            return ((JavaClass) Deref(kls)).Method(name, signature).Id;
        }

        public static IntPtr GetStaticFieldID(IntPtr kls, string name, string signature)
        {
            return IdOf(((JavaClass) Deref(kls)).Field(name));
        }

        public static IntPtr GetStaticObjectField(IntPtr jclass, IntPtr jfieldID)
        {
            return NewRef(((System.Reflection.FieldInfo) Deref(jfieldID)).GetValue(null));
        }

        public static void SetStaticField(IntPtr jclass, IntPtr jfieldID, IntPtr val)
        {
            ((System.Reflection.FieldInfo) Deref(jfieldID)).SetValue(null, Deref(val));
        }

        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms)
        {
            Call(jobject, IntPtr.Zero, jmethod, parms);
        }

        public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms)
        {
            return (bool) Call(jobject, IntPtr.Zero, jmethod, parms);
        }

        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms)
        {
            return NewRef(Call(jobject, IntPtr.Zero, jmethod, parms));
        }

        public static void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms)
        {
            Call(jobject, jclass, jmethod, parms);
        }

        public static bool CallNonvirtualBooleanMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms)
        {
            return (bool) Call(jobject, jclass, jmethod, parms);
        }

        public static IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms)
        {
            return NewRef(Call(jobject, jclass, jmethod, parms));
        }

        public static IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms)
        {
            return NewRef(Call(IntPtr.Zero, jclass, jmethod, parms));
        }

        // A managed subclass of a bound Java class gets an object of its own Java class, whose native
        // methods reach its overrides.
        public static IntPtr StartCreateInstance(Type type, string jniCtorSignature, params JValue[] constructorParameters)
        {
            return NewRef(JavaClass.ForManaged(type).Allocate());
        }

        public static IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters)
        {
            return NewRef(((JavaClass) Deref(jclass)).Allocate());
        }

        public static void FinishCreateInstance(IntPtr instance, string jniCtorSignature, params JValue[] constructorParameters)
        {
            var constructor = ((JavaObject) Deref(instance)).Class.Method("<init>", jniCtorSignature);
            constructor.Invoke(Deref(instance), constructor.Arguments(constructorParameters), false);
        }

        public static void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters)
        {
            Call(instance, jclass, constructorId, constructorParameters);
        }

        public static IntPtr NewString(string text)
        {
            return NewRef(text);
        }

        public static string GetString(IntPtr value, JniHandleOwnership transfer)
        {
            var text = (string) Deref(value);
            Release(value, transfer);
            return text;
        }

        public static Array GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
        {
            var items = (object[]) Deref(array_ptr);
            Release(array_ptr, transfer);
            var array = items == null ? null : Array.CreateInstance(element_type, items.Length);
            for (var i = 0; array != null && i < items.Length; i++)
            {
                array.SetValue(Java.Lang.Object.GetObject(NewRef(items[i]), JniHandleOwnership.TransferLocalRef, element_type), i);
            }
            return array;
        }

        // An object with no handle (yet) is its own Java object.
        public static IntPtr ToLocalJniHandle(IJavaObject value)
        {
            return NewRef(value == null || value.Handle == IntPtr.Zero ? value : Deref(value.Handle));
        }

        public static void DeleteLocalRef(IntPtr jobject)
        {
            lock (Refs)
            {
                Refs.Remove(jobject);
            }
        }

        internal static IntPtr NewRef(object value)
        {
            if (value == null)
            {
                return IntPtr.Zero;
            }
            lock (Refs)
            {
                var handle = new IntPtr(++_last);
                Refs[handle] = value;
                return handle;
            }
        }

        internal static object Deref(IntPtr handle)
        {
            if (handle == IntPtr.Zero)
            {
                return null;
            }
            object value;
            lock (Refs)
            {
                if (!Refs.TryGetValue(handle, out value))
                {
                    throw new ArgumentException("not a live JNI reference: " + handle);
                }
            }
            return value is WeakReference weak ? weak.Target : value;
        }

        // The handle that stays with a class, method or field.
        internal static IntPtr IdOf(object item)
        {
            lock (Ids)
            {
                if (!Ids.TryGetValue(item, out var id))
                {
                    Ids[item] = id = NewRef(item);
                }
                return id;
            }
        }

        internal static IntPtr HandleOf(IJavaObject value)
        {
            return value is Java.Lang.Object peer ? peer.PeerHandle() : value?.Handle ?? IntPtr.Zero;
        }

        private static object Call(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue[] parms)
        {
            var method = (JavaMethod) Deref(jmethod);
            return method.Invoke(Deref(jobject), method.Arguments(parms), jobject != IntPtr.Zero && jclass == IntPtr.Zero);
        }

        private static void Release(IntPtr handle, JniHandleOwnership transfer)
        {
            if (transfer == JniHandleOwnership.TransferLocalRef)
            {
                DeleteLocalRef(handle);
            }
        }
    }
}
