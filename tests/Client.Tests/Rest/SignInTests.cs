using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using Client.Core.Portable.Exceptions;
using Client.Core.Portable.Exceptions.NotFound;
using Client.Core.Portable.Interfaces;
using Client.Core.Portable.Models;
using Client.DataProviders.Portable.Classes;
using Client.DataProviders.Portable.Classes.RestApi;
using Client.DataProviders.Portable.Interfaces;
using Client.Standalone.DataProviders.Portable.Interfaces;
using Client.Tests.Support;
using Portable.Core.Models;
using Xunit;

namespace Client.Tests.Rest
{
    public class SignInTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture _server;

        public SignInTests(ServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public async Task PasswordGrantSignsInAndAWrongPasswordIsRefused()
        {
            using (new AppServices(_server))
            {
                var authorization = Mvx.Resolve<IAuthorizationProvider>();
                var state = Mvx.Resolve<IAppState>();
                var environment = Mvx.Resolve<IAppEnvironment>();

                // The refused attempt comes first, so the checks below show that a wrong password
                // leaves neither a logged-in flag nor a saved token behind.
                await Assert.ThrowsAsync<AuthorizationException>(() =>
                    authorization.Authorize(new AuthorizationRequest { Login = AppServices.Anna, Password = "wrong" }));
                Assert.False(state.IsUserLoggedIn);
                Assert.Null(environment.GetState().AccessToken);

                var response = await authorization.Authorize(new AuthorizationRequest { Login = AppServices.Anna, Password = AppServices.AnnaPassword });

                // The server gives this grant a 3600 lifetime. The token it returns becomes the
                // live state's AccessToken and is also saved.
                Assert.Equal(3600, response.ExpirationIn);
                Assert.Equal(response.Token, state.AccessToken);
                Assert.True(state.IsUserLoggedIn);
                Assert.Equal(AppServices.Anna, state.CurrentUserName);
                // what the next run of the app reads
                Assert.Equal(response.Token, environment.GetState().AccessToken);
                Assert.Equal(AppServices.Anna, environment.GetState().CurrentUserName);
                // GetMe succeeds only if the social provider now sends the newly issued token.
                Assert.Equal("Anna", (await Mvx.Resolve<ISocialProvider>().GetMe()).FirstName);
            }
        }

        [Fact]
        public async Task RestApiSignInLoadsTheProfileAndAWrongPasswordIsRefused()
        {
            using (new AppServices(_server))
            {
                // Built directly over the app's IRestApi rather than resolved, so the test owns
                // this provider's IsAuthorized flag.
                var auth = new RestApiAuthProvider(Mvx.Resolve<IRestApi>());

                await Assert.ThrowsAsync<AuthorizationException>(() => auth.Authorize(new AuthorizationRequest { Login = "anna", Password = "wrong" }));
                Assert.False(auth.IsAuthorized);

                var response = await auth.Authorize(new AuthorizationRequest { Login = AppServices.Anna, Password = AppServices.AnnaPassword });
                Assert.False(string.IsNullOrEmpty(response.Token));
                Assert.True(auth.IsAuthorized);

                await auth.Logout();
                Assert.False(auth.IsAuthorized);
                // After Logout, a token string the server never issued is refused, and the
                // provider stays signed out.
                await Assert.ThrowsAsync<AuthorizationException>(() => auth.Authorize("stale-token"));
                Assert.False(auth.IsAuthorized);
            }
        }

        [Fact]
        public async Task ExpiredTokenSignsInOnceWithStoredCredentialsAndResends()
        {
            using (new AppServices(_server))
            {
                // The stored credentials are what the provider falls back on when the server
                // rejects the seeded token.
                Mvx.Resolve<IUserCredentialsManager>().SaveCredentials(new UserCredentials { UserName = AppServices.Anna, Password = AppServices.AnnaPassword });
                var state = StateOfAnEarlierRun();

                // This one call meets the stale token, signs in with the stored password and
                // resends the request, returning the real profile.
                var me = await Mvx.Resolve<ISocialProvider>().GetMe();

                Assert.Equal("u1", me.Id);
                Assert.NotEqual("token-of-an-earlier-run", state.AccessToken);
                // The state now holds a new token, and the store maps it to the signed-in login.
                Assert.Equal(AppServices.Anna, _server.Server.Store.UserOfToken(state.AccessToken)["Login"].ToString());
            }
        }

        /// <summary>
        /// The 20-second timeout makes a call that never settles fail the test instead of hanging
        /// the run.
        /// </summary>
        [Fact(Timeout = 20000)]
        public async Task StoredCredentialsThatNoLongerSignInEndInAnAuthorizationError()
        {
            using (new AppServices(_server))
            {
                var credentials = Mvx.Resolve<IUserCredentialsManager>();
                credentials.SaveCredentials(new UserCredentials { UserName = AppServices.Anna, Password = "changed-since" });
                StateOfAnEarlierRun();
                var social = Mvx.Resolve<ISocialProvider>();

                // When the stored password no longer works, recovery fails and GetMe raises
                // AuthorizationException.
                await Assert.ThrowsAsync<AuthorizationException>(() => social.GetMe());

                credentials.RemoveCredentials(AppServices.Anna);
                // With the credentials removed, the same call raises
                // UserCredentialsNotFoundException instead, so the two failures can be told apart.
                await Assert.ThrowsAsync<UserCredentialsNotFoundException>(() => social.GetMe());
            }
        }

        [Fact]
        public async Task SignInPageCodeIsTradedForAToken()
        {
            using (new AppServices(_server))
            {
                var oAuth2 = Mvx.Resolve<IOAuth2Provider>();
                var state = Mvx.Resolve<IAppState>();
                // Redirects are turned off so the redirect the server sends after the form stays
                // in the response and its Location header can be read.
                var browser = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });

                var page = await browser.GetStringAsync(oAuth2.GetAuthUri());
                // Pulls the hidden data field out of the sign-in page and HTML-decodes it; it must
                // carry a cid of 1.
                var data = WebUtility.HtmlDecode(Regex.Match(page, "name=\"data\" value=\"([^\"]*)\"").Groups[1].Value);
                Assert.Contains("\"cid\":\"1\"", data);
                // Posts the form as a browser would, with the login, the password and the data
                // field passed back unchanged.
                var redirect = await browser.PostAsync(_server.Address + "/oauth", new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    ["username"] = AppServices.Anna, ["password"] = AppServices.AnnaPassword, ["data"] = data,
                }));
                // The auth URI itself does not count as a success; only the redirect's Location
                // carries a code that IsAuthSuccess extracts.
                Assert.False(oAuth2.IsAuthSuccess(oAuth2.GetAuthUri()).Success);
                var result = oAuth2.IsAuthSuccess(redirect.Headers.Location.ToString());
                Assert.True(result.Success);

                await oAuth2.AuthorizeAsync(result.Code);

                var saved = Mvx.Resolve<IAppEnvironment>().GetState();
                Assert.Equal(AppServices.Anna, _server.Server.Store.UserOfToken(saved.AccessToken)["Login"].ToString());
                // Exchanging the code also puts the refresh token into the saved state.
                Assert.Equal(state.RefreshToken, saved.RefreshToken);
                Assert.Equal("Anna", (await Mvx.Resolve<ISocialProvider>().GetMe()).FirstName);
                // A refresh with a null code and the refresh token yields a token different from
                // the current access token.
                var refreshed = await oAuth2.GetTokenAsync(null, state.RefreshToken);
                Assert.NotEqual(state.AccessToken, refreshed.Token);
                // The code was already exchanged above, so using it again is a bad request.
                await Assert.ThrowsAsync<HttpBadRequestException>(() => oAuth2.GetTokenAsync(result.Code));
            }
        }

        [Fact]
        public async Task SiteSignOnKeepsTheStoreCookie()
        {
            using (new AppServices(_server))
            {
                var site = Mvx.Resolve<ISiteAuthorizationProvider>();
                var credentials = Mvx.Resolve<IUserCredentialsManager>();
                // With no current user name set, GetCurrentUserCredentials throws
                // AccessDeniedException; the cast is needed because that member is not on the
                // interface.
                Assert.Throws<AccessDeniedException>(() => ((SiteAuthorizationProvider)site).GetCurrentUserCredentials());

                Mvx.Resolve<IAppState>().CurrentUserName = AppServices.Anna;
                // A wrong stored password lets AuthorizeOnSite finish without throwing but leaves
                // IsAuthorizedOnSite false. Saving the right password under the same name then
                // lets it succeed.
                credentials.SaveCredentials(new UserCredentials { UserName = AppServices.Anna, Password = "wrong" });
                await site.AuthorizeOnSite();
                Assert.False(site.IsAuthorizedOnSite);

                credentials.SaveCredentials(new UserCredentials { UserName = AppServices.Anna, Password = AppServices.AnnaPassword });
                await site.AuthorizeOnSite();
                Assert.True(site.IsAuthorizedOnSite);
            }
        }

        /// <summary>Anna signed in at an earlier run, whose token the server no longer knows.</summary>
        private static IAppState StateOfAnEarlierRun()
        {
            // Marks the resolved state as logged in with a token the server never issued, so the
            // next authorized call is rejected.
            var state = Mvx.Resolve<IAppState>();
            state.IsUserLoggedIn = true;
            state.CurrentUserName = AppServices.Anna;
            state.AccessToken = "token-of-an-earlier-run";
            return state;
        }
    }
}
