using System.Collections.Generic;
using System.Linq;

using Client.BundleServices.Portable.Interfaces;

namespace Client.BundleServices.Portable.Classes.Attributes
{
    /// <summary>
    /// Represents a dictionary containing custom key-value data.
    /// </summary>
    public class AttributeDictionary : IAttributeDictionary
    {
        private static readonly object Lock = new object();
        private readonly Dictionary<string, object> _attributes;

        /// <summary>
        /// Initializes a new instance of the <see cref="AttributeDictionary"/> class.
        /// </summary>
        public AttributeDictionary()
        {
            _attributes = new Dictionary<string, object>();
        }

        /// <summary>
        /// Returns or sets an attribute for the specified name.
        /// </summary>
        /// <param name="name">Name of the attribute to get</param>
        /// <returns>Value of the attribute</returns>
        public object this[string name]
        {
            get
            {
                lock (Lock)
                {
                    return _attributes.ContainsKey(name) ? _attributes[name] : null;
                }
            }
            set
            {
                lock (Lock)
                {
                    if (value == null)
                    {
                        _attributes.Remove(name);
                    }
                    else
                    {
                        if (_attributes.ContainsKey(name))
                        {
                            _attributes[name] = value;
                        }
                        else
                        {
                            _attributes.Add(name, value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the attribute names.
        /// </summary>
        /// <returns>List of attribute names</returns>
        public List<string> GetNames()
        {
            lock (Lock)
            {
                return _attributes.Keys.ToList();
            }
        }

        /// <summary>
        /// Clears all attributes.
        /// </summary>
        public void Clear()
        {
            lock (Lock)
            {
                _attributes.Clear();
            }
        }
    }
}
