namespace Client.Core.Portable.Interfaces.Cache
{
    public interface IImageFileCache
    {
    }
}
