using Client.Core.Portable.Classes;
using Client.Core.Portable.Interfaces;
using Client.Core.Portable.Models;
using Client.DataProviders.Portable.Classes.RestApi;
using Client.DataProviders.Portable.Interfaces;
using Client.Standalone.DataProviders.Portable.Classes;
using Client.Tests.Support;
using Portable.Core.Models;

namespace Client.Tests.Rest
{
    /// <summary>
    /// Another user's client beside the app that runs on the Device: the 1.0 API and its social provider, made outside
    /// the app's container (which the running app holds), against the server stand-in; nothing is kept between runs.
    /// Tests that do not run the app take its own objects from AppServices.
    /// </summary>
    internal sealed class RestClients : IAppEnvironment, IUserCredentialsProvider
    {
        private readonly AppState _state = new AppState();
        private readonly AppSettings _settings;
        private readonly V10RestApi _api;

        public RestClients(ServerFixture server)
        {
            _settings = server.Settings();
            _api = new V10RestApi(_state, new HttpStatusCodeValidator(), _settings, this, this);
        }

        public ISocialProvider Social => new V10RestApiSocialProvider(_api);

        public RestClients SignedIn(string login = AppServices.Anna, string password = AppServices.AnnaPassword)
        {
            _api.Authorize(new AuthorizationRequest { Login = login, Password = password }).Wait();
            return this;
        }

        public UserCredentials GetCredentials(string userName) => null;

        public IAppState GetState() => _state;

        public IAppSettings GetSettings() => _settings;

        public void SaveState(IAppState appState)
        {
        }

        public string MapPath(string path) => path;
    }
}
