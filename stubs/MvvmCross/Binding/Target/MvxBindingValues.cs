// Part of the MvvmCross binding stand-in: property lookup by name (the most derived one, so that a
// property hidden with `new` is found) and conversion of bound values to the property's type.
using System;
using System.Globalization;
using System.Reflection;

namespace Cirrious.MvvmCross.Binding.Bindings.Target
{
    internal static class MvxBindingValues
    {
        public static PropertyInfo FindProperty(Type type, string name)
        {
            for (var current = type; current != null; current = current.BaseType)
            {
                var property = current.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property != null)
                    return property;
            }
            return null;
        }

        public static object Coerce(object value, Type type)
        {
            if (value == null)
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value))
                return value;
            if (type == typeof (string))
                return value.ToString();
            var underlying = Nullable.GetUnderlyingType(type) ?? type;
            if (underlying.IsEnum)
                return value is string ? Enum.Parse(underlying, (string) value) : Enum.ToObject(underlying, value);
            return Convert.ChangeType(value, underlying, CultureInfo.InvariantCulture);
        }
    }
}
