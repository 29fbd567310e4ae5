using System.Text;
using Client.BundleServices.Portable.Interfaces;
using Newtonsoft.Json;

namespace Client.BundleServices.Portable.Classes.Attributes
{
    /// <summary>
    /// Serializes an attribute dictionary into a JSON.
    /// </summary>
    public class JsonAttributeSerializer : IAttributeSerializer
    {
        /// <summary>
        /// Serializes an attribute dictionary.
        /// </summary>
        /// <param name="attributes">Attribute dictionary to serialize</param>
        /// <returns>Serialized data</returns>
        public byte[] Serialize(IAttributeDictionary attributes)
        {
            var jsonAttributes = new JsonAttributeDictionary();
            jsonAttributes.Import(attributes);

            var json = JsonConvert.SerializeObject(jsonAttributes, Formatting.Indented);
            return Encoding.UTF8.GetBytes(json);
        }

        /// <summary>
        /// Deserializes an attribute dictionary.
        /// </summary>
        /// <param name="data">Serialized data to deserialize</param>
        /// <returns>Attribute dictionary</returns>
        public IAttributeDictionary Deserialize(byte[] data)
        {
            string json = Encoding.UTF8.GetString(data, 0, data.Length);

            JsonAttributeDictionary attributes = JsonConvert.DeserializeObject<JsonAttributeDictionary>(json, new JsonSerializerSettings { CheckAdditionalContent = false, DateParseHandling = DateParseHandling.None });
            return attributes.Export();
        }
    }
}
