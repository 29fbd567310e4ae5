namespace Client.Core.Portable.Interfaces
{
    public interface INullMimeTypeProvider : IMimeTypeProvider
    {
    }
}
