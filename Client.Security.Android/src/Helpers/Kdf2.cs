/*
 * Derives key bytes by hashing the master key, a big-endian 32-bit counter of 1 and the UTF-8 salt
 * with SHA-1, in that order. It keeps the first keyLen bytes of the 20-byte hash.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Client.Security.Portable.Helpers;

namespace Client.Security.Android.Helpers
{
    public static class Kdf2
    {
        public static byte[] DeriveKey(byte[] masterKey, string salt, int keyLen)
        {
            var counter = 1;

            var sha1 = new SHA1Managed();
            sha1.Initialize();
            sha1.TransformBlock(masterKey, 0, masterKey.Length, null, 0);

            // Rewrites the counter each pass but feeds only byte i, so the bytes 00 00 00 01 reach
            // the hash.
            for (var i = 0; i < 4; i++)
            {
                var counterBuff = ByteBuffer.Allocate(4);
                counterBuff.Order(ByteBuffer.ByteOrder.BigEndian);
                counterBuff.PutInt(counter);

                var counterByte = counterBuff.Array()[i];

                var counterArray = new[] {counterByte};

                sha1.TransformBlock(counterArray, 0, counterArray.Length, null, 0);
            }

            var saltBytes = Encoding.UTF8.GetBytes(salt);
            sha1.TransformFinalBlock(saltBytes, 0, saltBytes.Length);

            var derivedKey = sha1.Hash;

            var result = new byte[keyLen];

            // SHA-1 gives 20 bytes, so a keyLen above 20 makes Array.Copy throw.
            Array.Copy(derivedKey, result, result.Length);

            return result;
        }
    }
}
