using System;
using Client.Security.Portable.Classes;
using Client.Security.Portable.Interfaces;

namespace Client.Security.Android.Classes
{
    public class CryptorFactory : ICryptorFactory
    {
        public ICryptor Create(string type, int bufSize)
        {
            switch (type.ToUpper())
            {
                case "AES":
                    return new AesCryptor(bufSize);
                case "NULL":
                    return new IdenticalCryptor();
                default:
                    throw new NotSupportedException(type);
            }
        }
    }
}
