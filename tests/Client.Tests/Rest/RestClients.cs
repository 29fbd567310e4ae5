using System.Collections.Generic;
using Client.Core.Portable.Classes;
using Client.Core.Portable.Interfaces;
using Client.Core.Portable.Models;
using Client.DataProviders.Portable.Classes.RestApi;
using Client.Standalone.DataProviders.Portable.Classes;
using Client.Tests.Support;

namespace Client.Tests.Rest
{
    /// <summary>
    /// The data providers joined as AndroidApp.RegisterDataProviders joins them (one V10RestApi, one
    /// RestApi, one validator, the app's state and settings), against the server stand-in.
    /// </summary>
    internal sealed class RestClients : IAppEnvironment, IUserCredentialsProvider
    {
        public const string Anna = "anna";
        public const string AnnaPassword = "anna-reads";

        public RestClients(ServerFixture server)
        {
            Settings = server.Settings();
            Validator = new HttpStatusCodeValidator();
            Api = new V10RestApi(State, Validator, Settings, this, this);
            RestApi = new RestApi(Settings, Validator);
            OAuth2 = new OAuth2Provider(RestApi, State, this, Settings);
        }

        public AppState State { get; } = new AppState();

        public AppSettings Settings { get; private set; }

        public HttpStatusCodeValidator Validator { get; private set; }

        public V10RestApi Api { get; private set; }

        public RestApi RestApi { get; private set; }

        public OAuth2Provider OAuth2 { get; private set; }

        /// <summary>What the credentials store holds, by user name.</summary>
        public Dictionary<string, string> StoredPasswords { get; } = new Dictionary<string, string>();

        public List<string> CredentialLookups { get; } = new List<string>();

        public int StateSaves { get; private set; }

        public V10RestApiSocialProvider Social => new V10RestApiSocialProvider(Api);

        public V10RestApiLeaseProvider Leases => new V10RestApiLeaseProvider(Api);

        public RestApiAuthProvider RestAuth => new RestApiAuthProvider(RestApi);

        public RestClients SignedIn(string login = Anna, string password = AnnaPassword)
        {
            Api.Authorize(new Portable.Core.Models.AuthorizationRequest { Login = login, Password = password }).Wait();
            return this;
        }

        /// <summary>Signs in to the api/... routes too, which RestApi's providers call with the X-Access-Token header.</summary>
        public RestClients RestSignedIn(string login = Anna, string password = AnnaPassword)
        {
            RestAuth.Authorize(new Portable.Core.Models.AuthorizationRequest { Login = login, Password = password }).Wait();
            return this;
        }

        public UserCredentials GetCredentials(string userName)
        {
            CredentialLookups.Add(userName);
            return StoredPasswords.TryGetValue(userName, out var password) ? new UserCredentials { UserName = userName, Password = password } : null;
        }

        public IAppState GetState() => State;

        public IAppSettings GetSettings() => Settings;

        public void SaveState(IAppState appState) => StateSaves++;

        public string MapPath(string path) => path;
    }
}
