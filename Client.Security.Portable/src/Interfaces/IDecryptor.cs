/*
 * Decrypts an input stream with a key and returns the resulting stream.
 */
using System.IO;

namespace Client.Security.Portable.Interfaces
{
    public interface IDecryptor
    {
        Stream Decrypt(byte[] key, Stream input);
    }
}
