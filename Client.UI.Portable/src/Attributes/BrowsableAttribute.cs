/*
 * Marks a property, at most once, with a path string kept in a settable Path property.
 */
using System;

namespace Client.UI.Portable.Attributes
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class BrowsableAttribute : Attribute
    {
        public BrowsableAttribute(string path)
        {
            Path = path;
        }

        public string Path { get; set; }
    }
}
