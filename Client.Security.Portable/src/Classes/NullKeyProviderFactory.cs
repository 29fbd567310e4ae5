/*
 * Ignores the requested type and returns a fresh NullKeyProvider, so each caller gets its own
 * MasterKey.
 */
using Client.Security.Portable.Interfaces;

namespace Client.Security.Portable.Classes
{
    public sealed class NullKeyProviderFactory : IKeyProviderFactory
    {
        public IKeyProvider Create(string type)
        {
            return new NullKeyProvider();
        }
    }
}
