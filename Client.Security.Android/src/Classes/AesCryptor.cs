using System.IO;
using System.Security.Cryptography;
using Client.Security.Portable.Interfaces;

namespace Client.Security.Android.Classes
{
    /// <summary>
    /// AES (CBC, zero IV) over whole blocks: the plain data is padded with zeros, which the reader cuts
    /// off by the file's size attribute. Decrypted data comes back in memory, seekable.
    /// </summary>
    public class AesCryptor : ICryptor
    {
        private readonly int _bufSize;

        public AesCryptor(int bufSize)
        {
            _bufSize = bufSize;
        }

        public Stream Encrypt(byte[] key, Stream input)
        {
            return Transform(key, input, true);
        }

        public Stream Decrypt(byte[] key, Stream input)
        {
            return Transform(key, input, false);
        }

        private Stream Transform(byte[] key, Stream input, bool encrypt)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = key;
                aes.IV = new byte[aes.BlockSize / 8];
                aes.Padding = PaddingMode.Zeros;
                var output = new MemoryStream();
                using (var transform = encrypt ? aes.CreateEncryptor() : aes.CreateDecryptor())
                using (var crypto = new CryptoStream(output, transform, CryptoStreamMode.Write, true))
                {
                    input.CopyTo(crypto, _bufSize);
                }
                output.Seek(0, SeekOrigin.Begin);
                return output;
            }
        }
    }
}
