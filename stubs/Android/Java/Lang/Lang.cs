// Stand-in for the small java.lang types of the Android binding: Class, Math and the exceptions.
using System;

namespace Java.Lang
{
    /// <summary>
    /// Class wraps a .NET Type and tests instances with IsInstanceOfType. The exceptions are .NET
    /// exceptions, and PrintStackTrace writes their .NET ToString to standard error.
    /// </summary>
    public sealed class Class : Object
    {
        private Class(Type type)
        {
            Type = type;
        }

        internal Type Type { get; }

        public static Class FromType(Type type)
        {
            return new Class(type);
        }

        public bool IsInstance(Object value)
        {
            return Type.IsInstanceOfType(value);
        }
    }

    public static class Math
    {
        public static int Min(int a, int b)
        {
            return System.Math.Min(a, b);
        }
    }

    public class Throwable : System.Exception
    {
        public Throwable()
        {
        }

        public Throwable(string message) : base(message)
        {
        }

        public Throwable(string message, System.Exception cause) : base(message, cause)
        {
        }

        public void PrintStackTrace()
        {
            Console.Error.WriteLine(ToString());
        }
    }

    public class Exception : Throwable
    {
        public Exception()
        {
        }

        public Exception(string message) : base(message)
        {
        }

        public Exception(string message, System.Exception cause) : base(message, cause)
        {
        }
    }

    public class RuntimeException : Exception
    {
        public RuntimeException(string message) : base(message)
        {
        }

        public RuntimeException(string message, System.Exception cause) : base(message, cause)
        {
        }
    }

    public class IllegalStateException : RuntimeException
    {
        public IllegalStateException(string message) : base(message)
        {
        }
    }

    public class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException(string message) : base(message)
        {
        }
    }
}
