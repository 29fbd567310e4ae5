/*
 * Encrypts an input stream with a key and returns the resulting stream.
 */
using System.IO;

namespace Client.Security.Portable.Interfaces
{
    public interface IEncryptor
    {
        Stream Encrypt(byte[] key, Stream input);
    }
}
