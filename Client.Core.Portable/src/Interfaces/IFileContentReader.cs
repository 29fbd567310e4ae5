namespace Client.Core.Portable.Interfaces
{
    public interface IFileContentReader : IContentReader
    {
    }
}
