namespace Client.Core.Portable.Interfaces
{
    public interface ITitleProviderResolver
    {
        ITitleProvider Resolve(string uri);
    }
}
