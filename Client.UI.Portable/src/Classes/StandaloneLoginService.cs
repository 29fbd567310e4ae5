/*
 * Signs a user in and out. Login authorizes first, so credentials are remembered or forgotten only
 * after authorization succeeds. Logout removes the current user's credentials, clears the cache
 * and resets the signed-in flag, user name and tokens in the app state, then saves that state.
 */
using System.Threading.Tasks;
using Client.Core.Portable.Interfaces;
using Client.Core.Portable.Interfaces.Cache;
using Client.Core.Portable.Models;
using Client.DataProviders.Portable.Interfaces;
using Portable.Core.Models;

namespace Client.UI.Portable.Classes
{
    /// <summary>
    /// Signs in with a user name and password; remembered credentials let the app sign in again when the
    /// token expires. Signing out forgets the user, the tokens and the cached collection.
    /// </summary>
    public class StandaloneLoginService : ILoginService
    {
        private readonly IAuthorizationProvider _authorization;
        private readonly IUserCredentialsManager _userCredentialsManager;
        private readonly ICacheContextFactory _cacheContextFactory;
        private readonly IAppState _appState;
        private readonly IAppEnvironment _appEnvironment;

        public StandaloneLoginService(IAuthorizationProvider authorization,
            IUserCredentialsManager userCredentialsManager,
            ICacheContextFactory cacheContextFactory,
            IAppState appState,
            IAppEnvironment appEnvironment)
        {
            _authorization = authorization;
            _userCredentialsManager = userCredentialsManager;
            _cacheContextFactory = cacheContextFactory;
            _appState = appState;
            _appEnvironment = appEnvironment;
        }

        public async Task Login(string userName, string password, bool rememberMe)
        {
            await _authorization.Authorize(new AuthorizationRequest
            {
                Login = userName,
                Password = password
            });

            // When not remembering, credentials saved earlier for this user name are removed, so
            // unchecking the option forgets an earlier choice.
            if (rememberMe)
                _userCredentialsManager.SaveCredentials(new UserCredentials {UserName = userName, Password = password});
            else
                _userCredentialsManager.RemoveCredentials(userName);
        }

        public async Task Logout()
        {
            // This must come before CurrentUserName is set to null below, since it identifies
            // whose credentials to remove.
            _userCredentialsManager.RemoveCredentials(_appState.CurrentUserName);
            using (var cacheContext = _cacheContextFactory.Create())
            {
                // After this, StandaloneCollectionProvider has no cached collection to fall back
                // on for the next user.
                cacheContext.Clear();
            }

            _appState.IsUserLoggedIn = false;
            _appState.CurrentUserName = null;
            _appState.AccessToken = null;
            _appState.RefreshToken = null;
            // The reset state is saved, so a restart does not find the user signed in.
            _appEnvironment.SaveState(_appState);
        }

        public bool IsLoggedIn
        {
            get { return _appState.IsUserLoggedIn; }
        }
    }
}
