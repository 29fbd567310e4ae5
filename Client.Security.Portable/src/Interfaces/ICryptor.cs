namespace Client.Security.Portable.Interfaces
{
    public interface ICryptor : IEncryptor, IDecryptor
    {
    }
}
