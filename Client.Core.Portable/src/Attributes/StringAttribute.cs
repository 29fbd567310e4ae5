/*
 * Attribute that carries one string value, set by its constructor and writable later through
 * String.
 */
using System;

namespace Client.Core.Portable.Attributes
{
    public class StringAttribute : Attribute
    {
        public string String { get; set; }


        public StringAttribute(string @string)
        {
            String = @string;
        }
    }
}
