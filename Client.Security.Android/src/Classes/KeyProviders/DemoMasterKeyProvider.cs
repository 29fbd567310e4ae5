using Client.Security.Android.Helpers;
using Client.Security.Portable.Exceptions;
using Client.Security.Portable.Interfaces;

namespace Client.Security.Android.Classes.KeyProviders
{
    /// <summary>
    /// Master key of a DEMO bundle, derived from the signature that the server made for it.
    /// </summary>
    public class DemoMasterKeyProvider : IDemoMasterKeyProvider
    {
        public const string Salt = "DEMO";

        public byte[] GetDemoKey(byte[] signature)
        {
            if (signature == null)
            {
                throw new NoBundleSignatureAttached();
            }

            return Kdf2.DeriveKey(signature, Salt, SoftwareKeyProvider.KeyLength);
        }
    }
}
