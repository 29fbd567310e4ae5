/*
 * Maps an enum value to the text in its StringAttribute by finding, through reflection, the enum
 * field with the same name.
 */
using System;
using System.Reflection;
using Client.Core.Portable.Attributes;

namespace Client.Core.Portable.Extensions
{
    public static class EnumExtensions
    {
        /// <summary>
        /// Converts an enum to its string value
        /// </summary>
        public static string AsString<TEnum>(this TEnum @enum)
        {
            var type = typeof (TEnum);

            var fieldInfo = type.GetRuntimeField(@enum.ToString());

            var stringAttribute = fieldInfo.GetCustomAttribute<StringAttribute>();

            // Members without the attribute yield null rather than their name.
            if (stringAttribute == null)
            {
                return null;
            }

            return stringAttribute.String;
        }
    }
}
