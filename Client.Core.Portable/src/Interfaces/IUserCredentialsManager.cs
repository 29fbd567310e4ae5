using Client.Core.Portable.Models;

namespace Client.Core.Portable.Interfaces
{
    public interface IUserCredentialsManager
    {
        void SaveCredentials(UserCredentials credentials);
        void RemoveCredentials(string userName);
    }
}
