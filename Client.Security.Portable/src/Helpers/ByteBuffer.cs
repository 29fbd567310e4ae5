/*
 * Reads and writes raw byte runs and 16-, 32- and 64-bit integers over a fixed byte array through
 * one cursor shared by every Get and Put. Each call copies at the cursor and then advances it by
 * the byte count, so interleaved reads and writes continue from the same position. Integers are
 * converted to the order set with Order.
 */
using System;

namespace Client.Security.Portable.Helpers
{
    public class ByteBuffer
    {
        public enum ByteOrder
        {
            BigEndian = 0,
            LittleEndian = 1
        }
        
        private byte[] _buffer;
        /// <summary>
        /// Advanced only by GetBytes and PutBytes and never rewound, so data is read or written
        /// once, front to back.
        /// </summary>
        private int _pos = 0;
        /// <summary>
        /// Defaults to BigEndian, since that member is 0, the enum's default value.
        /// </summary>
        private ByteOrder _byteOrder;

        public static ByteBuffer Allocate(int size)
        {
            // Zero-filled and fixed in size; writing past its end makes Array.Copy throw instead
            // of growing the buffer.
            return new ByteBuffer {_buffer = new byte[size]};
        }

        public static ByteBuffer Wrap(byte[] bytes)
        {
            // Keeps the caller's array itself, so Puts change the caller's bytes.
            return new ByteBuffer {_buffer = bytes};
        }

        public void Order(ByteOrder byteOrder)
        {
            _byteOrder = byteOrder;
        }

        public byte[] Array()
        {
            return _buffer;
        }

        public int Length
        {
            get { return _buffer.Length; }
        }

        // Методы
                public void Get(byte[] dst, int offset, int length)
                {
                    // Reading into a temporary first leaves dst untouched if GetBytes throws
                    // because too few bytes remain.
                    var buffer = new byte[length];
                    GetBytes(buffer);
                    System.Array.Copy(buffer, 0, dst, offset, length);
                }
                public void Get(byte[] dst)
                {
                    Get(dst, 0, dst.Length);
                }
                public Int16 GetShort()
                {
                    var buffer = new byte[2];
                    GetBytes(buffer);
                    // Example: in big-endian order on a little-endian machine, bytes 01 02 are
                    // reversed to 02 01, so BitConverter yields 258.
                    ReverseIfNeeded(buffer);
                    return BitConverter.ToInt16(buffer, 0);
                }
                public Int32 GetInt()
                {
                    var buffer = new byte[4];
                    GetBytes(buffer);
                    ReverseIfNeeded(buffer);
                    return BitConverter.ToInt32(buffer, 0);
                }
        public long GetLong()
        {
            var buffer = new byte[8];
            GetBytes(buffer);
            ReverseIfNeeded(buffer);
            return BitConverter.ToInt64(buffer, 0);
        }
        public void Put(byte[] src, int offset, int length)
        {
            var temp = new byte[length];
            System.Array.Copy(src, offset, temp, 0, length);
            PutBytes(temp);
        }
        public void Put(byte[] src)
        {
            Put(src, 0, src.Length);
        }
        public void PutShort(Int16 value)
        {
            var bytes = BitConverter.GetBytes(value);
            ReverseIfNeeded(bytes);
            PutBytes(bytes);
        }
        public void PutInt(Int32 value)
        {
            var bytes = BitConverter.GetBytes(value);
            ReverseIfNeeded(bytes);
            PutBytes(bytes);
        }
        public void PutLong(long value)
        {
            var bytes = BitConverter.GetBytes(value);
            ReverseIfNeeded(bytes);
            PutBytes(bytes);
        }
        
        // Вспомогательные методы
        private void ReverseIfNeeded(byte[] array)
        {
            // Reverses only when the chosen order differs from the machine's native order, which
            // BitConverter uses.
            if (
                (_byteOrder.Equals(ByteOrder.LittleEndian) && !BitConverter.IsLittleEndian) ||
                (_byteOrder.Equals(ByteOrder.BigEndian) && BitConverter.IsLittleEndian))
            {
                System.Array.Reverse(array);
            }
        }
        private void GetBytes(byte[] bytes)
        {
            // Throws ArgumentException when fewer than bytes.Length bytes remain, and the cursor
            // then stays where it was.
            System.Array.Copy(_buffer, _pos, bytes, 0, bytes.Length);
            _pos += bytes.Length;
        }
        private void PutBytes(byte[] bytes)
        {
            System.Array.Copy(bytes, 0, _buffer, _pos, bytes.Length);
            _pos += bytes.Length;
        }
    }
}
