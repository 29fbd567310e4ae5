/*
 * Holds a master key as a raw byte array that can be replaced.
 */
namespace Client.Security.Portable.Interfaces
{
    public interface IMasterKeyContainer
    {
        byte[] MasterKey { get; set; }
    }
}
