using System;
using System.Collections.Generic;
using Client.BundleServices.Portable.Interfaces;
using Newtonsoft.Json;

namespace Client.BundleServices.Portable.Classes.Attributes
{
    /// <summary>
    /// Represents a JSON-friendly dictionary containing custom attributes.
    /// </summary>
    public class JsonAttributeDictionary : Dictionary<string, JsonAttributeDictionary.JsonAttribute>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="JsonAttributeDictionary"/> class.
        /// </summary>
        public JsonAttributeDictionary()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="JsonAttributeDictionary"/> class.
        /// </summary>
        /// <param name="dictionary">Existing dictionary to extend</param>
        public JsonAttributeDictionary(IDictionary<string, JsonAttribute> dictionary)
            : base(dictionary)
        {
        }

        /// <summary>
        /// Imports values from the Attribute Dictionary.
        /// </summary>
        /// <param name="attributes">Attribute Dictionary to import</param>
        public void Import(IAttributeDictionary attributes)
        {
            List<string> names = attributes.GetNames();

            foreach (string name in names)
            {
                object value = attributes[name];
                string type = "unknown";

                if (value is string)
                {
                    type = "string";
                }

                if (value is int || value is long || value is short)
                {
                    type = "int";
                }

                if (value is double)
                {
                    type = "double";
                }

                if (value is bool)
                {
                    type = "bool";
                }

                if (value is byte[])
                {
                    type = "blob";
                }

                this.Add(name, new JsonAttribute { Type = type, Value = value });
            }
        }

        /// <summary>
        /// Exports the Attribute Dictionary from the dictionary.
        /// </summary>
        /// <returns>Attribute Dictionary</returns>
        public IAttributeDictionary Export()
        {
            IAttributeDictionary attributes = new AttributeDictionary();

            foreach (var attrib in this)
            {
                string name = attrib.Key;
                JsonAttribute attribute = attrib.Value;

                switch (attribute.Type)
                {
                    case "string":
                        attributes[name] = (string)attribute.Value;
                        break;
                    case "int":
                        attributes[name] = (long)attribute.Value;
                        break;
                    case "double":
                        attributes[name] = Convert.ToDouble(attribute.Value);
                        break;
                    case "bool":
                        attributes[name] = (bool)attribute.Value;
                        break;
                    case "blob":
                        attributes[name] = Convert.FromBase64String((string)attribute.Value);
                        break;
                }
            }

            return attributes;
        }

        /// <summary>
        /// Represents an attribute entry.
        /// </summary>
        public class JsonAttribute
        {
            /// <summary>
            /// Gets or sets an attribute type.
            /// </summary>
            [JsonProperty("type")]
            public string Type { get; set; }

            /// <summary>
            /// Gets or sets an attribute value.
            /// </summary>
            [JsonProperty("value")]
            public object Value { get; set; }
        }
    }
}
