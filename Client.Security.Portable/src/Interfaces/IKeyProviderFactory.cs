/*
 * Creates an IKeyProvider for the given type name string.
 */
namespace Client.Security.Portable.Interfaces
{
    public interface IKeyProviderFactory
    {
        IKeyProvider Create(string type);
    }
}
