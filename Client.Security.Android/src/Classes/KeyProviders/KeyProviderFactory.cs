using System;
using Client.Security.Portable.Classes;
using Client.Security.Portable.Interfaces;

namespace Client.Security.Android.Classes.KeyProviders
{
    public class KeyProviderFactory : IKeyProviderFactory
    {
        public IKeyProvider Create(string type)
        {
            switch (type.ToUpper())
            {
                case "SOFTWARE":
                    return new SoftwareKeyProvider();
                case "NULL":
                    return new NullKeyProvider();
                default:
                    throw new NotSupportedException(type);
            }
        }
    }
}
