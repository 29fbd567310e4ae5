namespace Client.Core.Portable.Interfaces
{
    public interface IBundleContentReader : IContentReader
    {
    }
}
