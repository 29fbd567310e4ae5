/*
 * Ignores type and bufSize and returns a new pass-through IdenticalCryptor on every call.
 */
using Client.Security.Portable.Interfaces;

namespace Client.Security.Portable.Classes
{
    public class IdenticalCryptorFactory : ICryptorFactory
    {
        public ICryptor Create(string type, int bufSize)
        {
            return new IdenticalCryptor();
        }
    }
}
