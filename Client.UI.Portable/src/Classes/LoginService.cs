/*
 * Login service that hands credentials to the authorization provider given in its constructor.
 */
using System;
using System.Threading.Tasks;
using Client.Core.Portable.Interfaces;
using Client.DataProviders.Portable.Interfaces;
using Portable.Core.Models;

namespace Client.UI.Portable.Classes
{
    public class LoginService : ILoginService
    {
        public async Task Login(string userName, string password, bool rememberMe)
        {
            // The user name and password become the request's Login and Password, and Login
            // completes when Authorize's task does.
            await Authorization.Authorize(new AuthorizationRequest
            {
                Login = userName,
                Password = password
            });
        }

        public Task Logout()
        {
            throw new NotImplementedException();
        }

        public bool IsLoggedIn
        {
            get { return true; }
        }

        public IAuthorizationProvider Authorization { get; private set; }

        public LoginService(IAuthorizationProvider authorization)
        {
            Authorization = authorization;
        }
    }
}
