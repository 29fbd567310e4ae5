/*
 * Reads a master key from a signable source into a key provider.
 */
namespace Client.Security.Portable.Interfaces
{
    public interface ISignatureReader
    {
        void ReadMasterKey(ISignable source, IKeyProvider destination);
    }
}
