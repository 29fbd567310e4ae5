/*
 * Returns the attribute serializer for a type name such as JSON.
 */
namespace Client.BundleServices.Portable.Interfaces
{
    public interface IAttributeSerializerFactory
    {
        IAttributeSerializer Resolve(string type);
    }
}
