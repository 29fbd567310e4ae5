// Stand-in for the parts of Android.Runtime that the app uses: IJavaObject, JniHandleOwnership,
// ResourceDesignerAttribute (marks the app's Resource class) and ResourceIdManager (runs its UpdateIdValues).
// The JNI part (JNIEnv and its kin) is not here.
using System;
using System.Reflection;
using Android.App;

namespace Android.Runtime
{
    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2,
        DoNotRegister = 16
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName)
        {
            FullName = fullName;
        }

        public string FullName { get; }

        public bool IsApplication { get; set; }
    }

    public static class ResourceIdManager
    {
        private static bool _updated;

        public static void UpdateIdValues()
        {
            if (_updated)
            {
                return;
            }
            var designer = ActivityThread.ResourceClass;
            if (designer == null)
            {
                return;
            }
            _updated = true;
            designer.GetMethod("UpdateIdValues", BindingFlags.Public | BindingFlags.Static)?.Invoke(null, null);
        }
    }
}
