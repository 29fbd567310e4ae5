/*
 * Supplies one key for bundle attributes and a separate key for each file path.
 */
namespace Client.Security.Portable.Interfaces
{
    public interface IBundleKeyProvider
    {
        byte[] GetAttributesKey();
        byte[] GetFileKey(string filePath);
    }
}
