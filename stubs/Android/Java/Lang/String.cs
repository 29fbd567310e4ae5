// Stand-in for Java.Lang.String and Java.Lang.ICharSequence of the Android binding: text as a Java
// object; String.Format takes Java's %s/%d format.
using System.Text.RegularExpressions;

namespace Java.Lang
{
    /// <summary>
    /// String holds a .NET string, with null stored as empty. Format fills only %s, %d and %%, each
    /// from the next argument's ToString.
    /// </summary>
    public interface ICharSequence : Android.Runtime.IJavaObject
    {
        int Length();

        char CharAt(int index);

        string ToString();
    }

    public sealed class String : Object, ICharSequence
    {
        private readonly string _value;

        public String(string value)
        {
            _value = value ?? "";
        }

        public int Length()
        {
            return _value.Length;
        }

        public char CharAt(int index)
        {
            return _value[index];
        }

        public override string ToString()
        {
            return _value;
        }

        public override bool Equals(object obj)
        {
            return obj is String other && other._value == _value;
        }

        public override int GetHashCode()
        {
            return _value.GetHashCode();
        }

        public static string Format(string format, params Object[] args)
        {
            var next = 0;
            return Regex.Replace(format, "%(%|[sd])", m => m.Value == "%%" ? "%" : args[next++]?.ToString() ?? "null");
        }
    }
}
