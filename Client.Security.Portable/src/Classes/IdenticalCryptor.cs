/*
 * Pass-through cryptor: Encrypt and Decrypt ignore the key and return the very same input stream,
 * unchanged.
 */
using Client.Security.Portable.Interfaces;
using System.IO;

namespace Client.Security.Portable.Classes
{
    public class IdenticalCryptor : ICryptor
    {
        public Stream Encrypt(byte[] key, Stream input)
        {
            return input;
        }

        public Stream Decrypt(byte[] key, Stream input)
        {
            return input;
        }
    }
}
