using Client.BundleServices.Portable.Interfaces;
using Client.Core.Portable.Exceptions.CouldNotResolve;

namespace Client.BundleServices.Portable.Classes.Attributes
{
    /// <summary>
    /// Creates attribute serializer instances.
    /// </summary>
    public class AttributeSerializerFactory : IAttributeSerializerFactory
    {
        /// <summary>
        /// Creates an attribute serializer instance.
        /// </summary>
        /// <param name="type">Type of a serializer</param>
        /// <returns>Attribute serializer</returns>
        public IAttributeSerializer Resolve(string type)
        {
            switch (type.ToUpper())
            {
                case "JSON":
                    return new JsonAttributeSerializer();
                case "TEXT":
                    return new TextAttributeSerializer();
                default:
                    throw new CouldNotResolveSerializerException();
            }
        }
    }
}
