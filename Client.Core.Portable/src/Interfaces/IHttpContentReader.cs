namespace Client.Core.Portable.Interfaces
{
    public interface IHttpContentReader : IContentReader
    {
    }
}
