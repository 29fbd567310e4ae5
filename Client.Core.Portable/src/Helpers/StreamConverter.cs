/*
 * Moves data between streams and memory.
 */
using System.IO;

namespace Client.Core.Portable.Helpers
{
    public static class StreamConverter
    {
        public static MemoryStream ToMemory(Stream stream)
        {
            var memoryStream = new MemoryStream();
            // Copies from the source's current position and leaves the result positioned at its
            // end, so seek to 0 before reading it.
            stream.CopyTo(memoryStream);
            return memoryStream;
        }

        public static byte[] ToMemoryBytes(Stream stream)
        {
            return ToMemory(stream).ToArray();
        }

        public static Stream ToStream(byte[] data)
        {
            return new MemoryStream(data);
        }
    }
}
