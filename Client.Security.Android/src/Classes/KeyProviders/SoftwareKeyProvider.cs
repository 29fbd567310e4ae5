using Client.Security.Android.Helpers;
using Client.Security.Portable.Interfaces;

namespace Client.Security.Android.Classes.KeyProviders
{
    /// <summary>
    /// Keys of a bundle opened with the software key: derived from the master key that the licence gives,
    /// one for the bundle's attributes and one per file (salted with its path).
    /// </summary>
    public class SoftwareKeyProvider : IKeyProvider
    {
        public const int KeyLength = 16;

        public byte[] MasterKey { get; set; }

        public byte[] GetAttributesKey()
        {
            return Kdf2.DeriveKey(MasterKey, string.Empty, KeyLength);
        }

        public byte[] GetFileKey(string filePath)
        {
            return Kdf2.DeriveKey(MasterKey, filePath, KeyLength);
        }
    }
}
