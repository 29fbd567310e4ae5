// Stand-in for the PDF engine's RandomAccessReadable (Com.Pelteno.Pdf): the app's source of the
// document's bytes, read by PeltenoPDFCore with absolute seeks.
namespace Com.Pelteno.Pdf
{
    public abstract class RandomAccessReadable : Java.Lang.Object
    {
        public abstract void Close();

        public abstract int Length();

        // Reads up to len bytes into the start of the buffer; gives the count read (0 or less at the end).
        public abstract int Read(byte[] buffer, int len);

        public abstract void Seek(int pos);
    }
}
