/*
 * Adapts a .NET Stream to the RandomAccessReadable type of the PDF library, forwarding close,
 * length, read and seek calls.
 */
using System.IO;
using Android.Runtime;
using Com.Pelteno.Pdf;

namespace Client.UI.Android.Views
{
    internal class RandomAccessStreamWrapper : RandomAccessReadable
    {
        readonly Stream _stream;

        public RandomAccessStreamWrapper (Stream stream)
        {
            _stream = stream;
        }

        public override void Close ()
        {
            _stream.Close ();
        }
		
        public override int Length ()
        {
            // The long stream length is narrowed to int.
            return (int)_stream.Length;
        }
		
        public override int Read (byte[] buffer, int len)
        {
            // Fills the buffer from index 0 and returns the count actually read, which may be
            // under len.
            return _stream.Read (buffer, 0, len);
        }
		
        public override void Seek (int pos)
        {
            if(_stream.Position != pos)
                _stream.Position = pos;
        }
    }
}
