using System;
using System.IO;
using Cirrious.CrossCore;
using Cirrious.CrossCore.IoC;
using Cirrious.MvvmCross.Droid.Platform;
using Client.DataProviders.Portable.Classes.RestApi;
using Client.DataProviders.Portable.Interfaces;
using Client.UI.Android.Views;
using Portable.Core.Models;

namespace Client.Tests.Support
{
    /// <summary>
    /// The app's services as the program joins them, with no activity on the screen: the app's Setup, made as its
    /// launcher activity makes it (the MvvmCross globals, dispatchers and views container; then the plug-ins, AndroidApp
    /// initialised and the view lookup), in a fresh container and a home folder of its own whose settings point at the
    /// server stand-in. A test that replaces a piece registers it after these. Made again inside another, it is a second
    /// device: take what it needs from the first before.
    /// </summary>
    internal sealed class AppServices : IDisposable
    {
        public const string Anna = "anna";
        public const string AnnaPassword = "anna-reads";

        private readonly string _userHome = Environment.GetEnvironmentVariable("HOME");
        private readonly string _home = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public AppServices(ServerFixture server)
        {
            Environment.SetEnvironmentVariable("HOME", _home);
            PersonalFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create);
            server.WriteSettings(PersonalFolder);
            MvxAndroidSetup.EnsurePrimaryInitialized(new SplashScreen()).EnsureInitialized();
        }

        /// <summary>The app's folder: settings, state, cache and bundles.</summary>
        public string PersonalFolder { get; private set; }

        /// <summary>Signs in through the app's authorization provider (the 1.0 API).</summary>
        public AppServices SignedIn(string login = Anna, string password = AnnaPassword)
        {
            Mvx.Resolve<IAuthorizationProvider>().Authorize(new AuthorizationRequest { Login = login, Password = password }).Wait();
            return this;
        }

        /// <summary>The app's RestApi, signed in to the api/... routes through RestApiAuthProvider, as the portable App joins
        /// them; their providers call them with its X-Access-Token header.</summary>
        public IRestApi RestApiSignedIn(string login = Anna, string password = AnnaPassword)
        {
            var api = Mvx.Resolve<IRestApi>();
            new RestApiAuthProvider(api).Authorize(new AuthorizationRequest { Login = login, Password = password }).Wait();
            return api;
        }

        public void Dispose()
        {
            MvxSimpleIoCContainer.Initialize();
            Environment.SetEnvironmentVariable("HOME", _userHome);
            Directory.Delete(_home, true);
        }
    }
}
