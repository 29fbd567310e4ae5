/*
 * Returns a demo master key for the given signature bytes.
 */
namespace Client.Security.Portable.Interfaces
{
    public interface IDemoMasterKeyProvider
    {
        byte[] GetDemoKey(byte[] signature);
    }
}
