/*
 * Reads a stream from its current position to its end and returns the bytes as a new array.
 */
using System.IO;

namespace Client.Readers.Portable.Extensions
{
    public static class StreamExtensions
    {
        public static byte[] ToArray(this Stream stream)
        {
            using (var ms = new MemoryStream())
            {
                stream.CopyTo(ms);
                return ms.ToArray();
            }
        }
    }
}
