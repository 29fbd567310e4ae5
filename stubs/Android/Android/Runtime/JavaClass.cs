// Part of the JNI stand-in (see JNIEnv): the classes of the Java side. A Java class is written here in
// C#: a class that derives from JavaObject and carries [Register("pkg/Name")], whose Java methods
// (constructors are "<init>") carry [Register(name, signature, "")] and whose static fields carry
// [Register(name)]; enums get valueOf and values. A managed subclass of a bound Java class (one with
// DoNotGenerateAcw) gets a Java class of its own: for each method that it overrides, a native method
// whose body is the delegate that the binding's connector (named in the method's [Register]) hands
// out. A virtual call on the Java side finds it; a non-virtual one (base.X() in the override) does not.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Android.Runtime
{
    /// <summary>
    /// Builds the Java side's class table by reflection: ForName fills it on first use from every
    /// JavaObject type in this assembly, Of maps a type to its registered class (a type without
    /// [Register] shares its base's), and ForManaged gives a managed subclass its own class of
    /// native methods. Calls then look methods up by name plus signature and go to JavaMethod,
    /// which parses the JNI signature to turn JValues into arguments and passes JNI references to
    /// native methods.
    /// </summary>
    internal sealed class JavaClass
    {
        private const BindingFlags Declared = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        private static readonly Dictionary<string, JavaClass> ByName = new Dictionary<string, JavaClass>();
        private static readonly Dictionary<Type, JavaClass> ByType = new Dictionary<Type, JavaClass>();
        private readonly Dictionary<string, JavaMethod> _methods = new Dictionary<string, JavaMethod>();
        private readonly Dictionary<string, FieldInfo> _fields = new Dictionary<string, FieldInfo>();
        private readonly JavaClass _super;
        private readonly Type _type;

        private JavaClass(string name, JavaClass super, Type type)
        {
            Name = name;
            _super = super;
            _type = type;
        }

        public string Name { get; }

        public IntPtr Id => JNIEnv.IdOf(this);

        public static JavaClass ForName(string name)
        {
            lock (ByType)
            {
                if (ByName.Count == 0)
                {
                    foreach (var type in typeof(JavaObject).Assembly.GetTypes().Where(t => typeof(JavaObject).IsAssignableFrom(t)))
                    {
                        Of(type);
                    }
                }
                // A missing class throws Java.Lang.RuntimeException, with the error's name only in
                // its message, where JNI's FindClass raises NoClassDefFoundError itself.
                return ByName.TryGetValue(name, out var found) ? found : throw new Java.Lang.RuntimeException("java.lang.NoClassDefFoundError: " + name);
            }
        }

        // The Java class of a Java-side object.
        public static JavaClass Of(Type type)
        {
            lock (ByType)
            {
                if (ByType.TryGetValue(type, out var known))
                {
                    return known;
                }
                var register = type.GetCustomAttribute<RegisterAttribute>(false);
                if (register == null && type != typeof(JavaObject))
                {
                    return ByType[type] = Of(type.BaseType);
                }
                var javaClass = new JavaClass(register?.Name ?? "java/lang/Object", type == typeof(JavaObject) ? null : Of(type.BaseType), type);
                foreach (var method in type.GetMethods(Declared))
                {
                    var member = method.GetCustomAttribute<RegisterAttribute>(false);
                    if (member != null)
                    {
                        javaClass.Add(member.Name, member.Signature, (self, args) => method.Invoke(method.IsStatic ? null : self, BindingFlags.DoNotWrapExceptions, null, args, null), null);
                    }
                }
                foreach (var field in type.GetFields(Declared))
                {
                    var member = field.GetCustomAttribute<RegisterAttribute>(false);
                    if (member != null)
                    {
                        javaClass._fields[member.Name] = field;
                    }
                }
                if (typeof(JavaEnum).IsAssignableFrom(type) && type != typeof(JavaEnum))
                {
                    var values = javaClass._fields.Values.Select(f => (JavaEnum) f.GetValue(null)).OrderBy(e => e.Ordinal).ToArray<object>();
                    javaClass.Add("values", "()[L" + javaClass.Name + ";", (self, args) => values.Clone(), null);
                    javaClass.Add("valueOf", "(Ljava/lang/String;)L" + javaClass.Name + ";", (self, args) => values.FirstOrDefault(e => ((JavaEnum) e).Name == (string) args[0])
                        ?? throw new Java.Lang.IllegalArgumentException("No enum constant " + javaClass.Name.Replace('/', '.') + "." + args[0]), null);
                }
                ByName[javaClass.Name] = javaClass;
                return ByType[type] = javaClass;
            }
        }

        // The Java class of a managed subclass of a bound Java class.
        public static JavaClass ForManaged(Type type)
        {
            lock (ByType)
            {
                if (ByType.TryGetValue(type, out var known))
                {
                    return known;
                }
                var bound = type;
                while (!IsBinding(bound))
                {
                    bound = bound.BaseType;
                }
                var super = ForName(bound.GetCustomAttribute<RegisterAttribute>(false).Name);
                var javaClass = new JavaClass(type.FullName.Replace('.', '/'), super, super._type);
                foreach (var method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    var root = method.GetBaseDefinition();
                    var member = root.GetCustomAttribute<RegisterAttribute>(false);
                    if (root.DeclaringType != method.DeclaringType && !IsBinding(method.DeclaringType) && !string.IsNullOrEmpty(member?.Connector))
                    {
                        var connector = root.DeclaringType.GetMethod(member.Connector, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                        javaClass.Add(member.Name, member.Signature, null, (Delegate) connector.Invoke(null, null));
                    }
                }
                return ByType[type] = javaClass;
            }
        }

        public JavaObject Allocate()
        {
            // Runs the type's parameterless C# constructor, unlike JNI's AllocObject, which runs
            // no constructor.
            var instance = (JavaObject) Activator.CreateInstance(_type, true);
            instance.Class = this;
            return instance;
        }

        public JavaMethod Method(string name, string signature)
        {
            for (var javaClass = this; javaClass != null; javaClass = javaClass._super)
            {
                if (javaClass._methods.TryGetValue(name + signature, out var method))
                {
                    return method;
                }
            }
            // Thrown as RuntimeException naming NoSuchMethodError in its message, not as
            // NoSuchMethodError itself.
            throw new Java.Lang.RuntimeException("java.lang.NoSuchMethodError: " + Name + "." + name + signature);
        }

        public FieldInfo Field(string name)
        {
            // Only this class's own registered fields are searched, not its superclasses' as in
            // Java's field lookup, and a miss throws RuntimeException rather than
            // NoSuchFieldError.
            return _fields.TryGetValue(name, out var field) ? field : throw new Java.Lang.RuntimeException("java.lang.NoSuchFieldError: " + Name + "." + name);
        }

        private static bool IsBinding(Type type)
        {
            return type.GetCustomAttribute<RegisterAttribute>(false)?.DoNotGenerateAcw == true;
        }

        private void Add(string name, string signature, Func<object, object[], object> body, Delegate native)
        {
            _methods[name + signature] = new JavaMethod(name, signature, body, native);
        }
    }

    // A Java method: a body written in C#, or a native method (the delegate of a managed override).
    internal sealed class JavaMethod
    {
        private readonly Func<object, object[], object> _body;
        private readonly Delegate _native;
        private readonly List<char> _parameters = new List<char>();
        private readonly char _returns;

        public JavaMethod(string name, string signature, Func<object, object[], object> body, Delegate native)
        {
            Name = name;
            Signature = signature;
            _body = body;
            _native = native;
            var i = 1;
            for (; signature[i] != ')'; i++)
            {
                var start = i;
                while (signature[i] == '[')
                {
                    i++;
                }
                if (signature[i] == 'L')
                {
                    i = signature.IndexOf(';', i);
                }
                _parameters.Add(i > start ? 'L' : signature[i]);
            }
            _returns = signature[i + 1] == '[' ? 'L' : signature[i + 1];
        }

        public string Name { get; }

        public string Signature { get; }

        public IntPtr Id => JNIEnv.IdOf(this);

        // The Java values of JNI arguments, after the signature.
        public object[] Arguments(JValue[] values)
        {
            var arguments = new object[_parameters.Count];
            for (var i = 0; i < arguments.Length; i++)
            {
                var value = values[i];
                arguments[i] = _parameters[i] == 'L' ? JNIEnv.Deref(value.Reference)
                    : _parameters[i] == 'Z' ? value.Integer != 0
                    : _parameters[i] == 'F' ? (float) value.Real
                    : _parameters[i] == 'D' ? value.Real
                    : _parameters[i] == 'J' ? value.Integer
                    : (object) (int) value.Integer;
            }
            return arguments;
        }

        // A virtual call runs the method that the object's class has under this name and signature.
        public object Invoke(object self, object[] arguments, bool isVirtual)
        {
            var method = isVirtual && self is JavaObject target ? target.Class.Method(Name, Signature) : this;
            if (method._native == null)
            {
                return method._body(self, arguments);
            }
            // A native method gets JNI values; the local references made for it are freed after it.
            var locals = new List<IntPtr>();
            var raw = new object[arguments.Length + 2];
            raw[0] = IntPtr.Zero;
            raw[1] = JNIEnv.NewRef(self);
            locals.Add((IntPtr) raw[1]);
            for (var i = 0; i < arguments.Length; i++)
            {
                raw[i + 2] = method._parameters[i] == 'L' ? (object) JNIEnv.NewRef(arguments[i]) : arguments[i];
                if (method._parameters[i] == 'L')
                {
                    locals.Add((IntPtr) raw[i + 2]);
                }
            }
            try
            {
                var result = method._native.Method.Invoke(method._native.Target, BindingFlags.DoNotWrapExceptions, null, raw, null);
                if (method._returns != 'L')
                {
                    return result;
                }
                locals.Add((IntPtr) result);
                return JNIEnv.Deref((IntPtr) result);
            }
            finally
            {
                locals.ForEach(JNIEnv.DeleteLocalRef);
            }
        }
    }
}
