/*
 * Something that can store a signature and read it back as bytes.
 */
namespace Client.Security.Portable.Interfaces
{
    public interface ISignable
    {
        void WriteSignature(byte[] signature);
        byte[] ReadSignature();
    }
}
