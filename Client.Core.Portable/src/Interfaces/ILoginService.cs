using System.Threading.Tasks;

namespace Client.Core.Portable.Interfaces
{
    public interface ILoginService
    {
        Task Login(string userName, string password, bool rememberMe);
        Task Logout();
        bool IsLoggedIn { get; }
    }
}
