using System.Linq;
using System.Text;
using Client.BundleServices.Portable.Interfaces;

namespace Client.BundleServices.Portable.Classes.Attributes
{
    /// <summary>
    /// Serializes an attribute dictionary into a plain text.
    /// </summary>
    public class TextAttributeSerializer : IAttributeSerializer
    {
        /// <summary>
        /// Serializes an attribute dictionary.
        /// </summary>
        /// <param name="attributes">Attribute dictionary to serialize</param>
        /// <returns>Serialized data</returns>
        public byte[] Serialize(IAttributeDictionary attributes)
        {
            string text = attributes.GetNames().Aggregate(string.Empty, (str, name) => str += string.Format("{0}={1}\n", name, attributes[name]));
            return Encoding.UTF8.GetBytes(text);
        }

        /// <summary>
        /// Deserializes an attribute dictionary.
        /// </summary>
        /// <param name="data">Serialized data to deserialize</param>
        /// <returns>Attribute dictionary</returns>
        public IAttributeDictionary Deserialize(byte[] data)
        {
            string text = Encoding.UTF8.GetString(data, 0, data.Length);
            IAttributeDictionary attributes = new AttributeDictionary();

            string[] lines = text.Split(new[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < lines.Length; i++)
            {
                string[] item = lines[i].Split(new[] { '=' }, 2);
                string name = item[0];
                string value = item[1];

                attributes[name] = value;
            }

            return attributes;
        }
    }
}
