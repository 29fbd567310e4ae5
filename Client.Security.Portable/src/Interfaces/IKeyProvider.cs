namespace Client.Security.Portable.Interfaces
{
    public interface IKeyProvider : IBundleKeyProvider, IMasterKeyContainer
    {
    }
}
