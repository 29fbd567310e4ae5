/*
 * Key provider with no keys: attribute and file key lookups always return null, while MasterKey
 * starts as an empty array rather than null until set.
 */
using Client.Security.Portable.Interfaces;

namespace Client.Security.Portable.Classes
{
    public class NullKeyProvider : IKeyProvider
    {
        public NullKeyProvider()
        {
            MasterKey = new byte[0];
        }

        public byte[] GetAttributesKey()
        {
            return null;
        }

        public byte[] GetFileKey(string filePath)
        {
            return null;
        }

        public byte[] MasterKey { get; set; }
    }
}
