// Part of the JNI stand-in (see JNIEnv and JavaClass): an object of the Java side, and a Java enum
// constant. Java-side code calls a Java method of another object through Call, as Java would:
// virtually, so that a managed override of it runs.
namespace Android.Runtime
{
    internal class JavaObject
    {
        private JavaClass _class;

        internal JavaClass Class
        {
            get => _class ?? (_class = JavaClass.Of(GetType()));
            set => _class = value;
        }

        // Nothing is called on a null target (and null comes back).
        internal static object Call(JavaObject target, string name, string signature, params object[] arguments)
        {
            return target?.Class.Method(name, signature).Invoke(target, arguments, true);
        }
    }

    [Register("java/lang/Enum")]
    internal abstract class JavaEnum : JavaObject
    {
        protected JavaEnum(string name, int ordinal)
        {
            Name = name;
            Ordinal = ordinal;
        }

        internal string Name { get; }

        internal int Ordinal { get; }
    }
}
