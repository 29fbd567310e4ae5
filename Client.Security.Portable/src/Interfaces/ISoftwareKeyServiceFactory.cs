/*
 * Creates a software key service from the given key bytes.
 */
namespace Client.Security.Portable.Interfaces
{
    public interface ISoftwareKeyServiceFactory
    {
        ISoftwareKeyService Create(byte[] key);
    }
}
