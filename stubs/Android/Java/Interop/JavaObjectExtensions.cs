// Stand-in for Java.Interop of the Android binding: JavaCast, which here is a plain cast.
using Android.Runtime;

namespace Java.Interop
{
    public static class JavaObjectExtensions
    {
        public static TResult JavaCast<TResult>(this IJavaObject instance) where TResult : class, IJavaObject
        {
            return (TResult) instance;
        }
    }
}
