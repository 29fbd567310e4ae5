namespace Client.Core.Portable.Interfaces
{
    public interface IHttpMimeTypeProvider : IMimeTypeProvider
    {
    }
}
