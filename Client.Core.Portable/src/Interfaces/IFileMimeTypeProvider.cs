namespace Client.Core.Portable.Interfaces
{
    public interface IFileMimeTypeProvider : IMimeTypeProvider
    {
    }
}
