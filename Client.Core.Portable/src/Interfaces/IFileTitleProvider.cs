namespace Client.Core.Portable.Interfaces
{
    public interface IFileTitleProvider : ITitleProvider
    {
    }
}
