/*
 * Builds a cryptor for a named type with the given buffer size.
 */
namespace Client.Security.Portable.Interfaces
{
    public interface ICryptorFactory
    {
        ICryptor Create(string type, int bufSize);
    }
}
