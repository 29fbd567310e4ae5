/*
 * Encodes a string after appending a NUL character, so the bytes end with that encoding's zero
 * terminator.
 */
using System.Text;

namespace Client.Core.Portable.Extensions
{
    public static class EncodingExtensions
    {
        public static byte[] GetBytesWithNullTerminate(this Encoding encoding, string s)
        {
            // With UTF-8, "ab" yields three bytes 0x61 0x62 0x00; with UTF-16 the terminator takes
            // two zero bytes.
            return encoding.GetBytes(s + "\0");
        }
    }
}
