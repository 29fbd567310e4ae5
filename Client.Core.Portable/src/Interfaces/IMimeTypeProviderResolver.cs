namespace Client.Core.Portable.Interfaces
{
    public interface IMimeTypeProviderResolver
    {
        IMimeTypeProvider Resolve(string uri);
    }
}
