namespace Client.Core.Portable.Interfaces
{
    public interface IContentReaderResolver
    {
        IContentReader Resolve(string uri, string mimeType);
    }
}
