namespace Client.Core.Portable.Interfaces
{
    public interface IBundleTitleProvider : ITitleProvider
    {
    }
}
