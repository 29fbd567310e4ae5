using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Client.Core.Portable.Exceptions;
using Client.Core.Portable.Exceptions.NotFound;
using Client.DataProviders.Portable.Classes;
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
            var clients = new RestClients(_server);

            await Assert.ThrowsAsync<AuthorizationException>(() =>
                clients.Api.Authorize(new AuthorizationRequest { Login = RestClients.Anna, Password = "wrong" }));
            Assert.False(clients.State.IsUserLoggedIn);
            Assert.Equal(0, clients.StateSaves);

            var response = await clients.Api.Authorize(new AuthorizationRequest { Login = RestClients.Anna, Password = RestClients.AnnaPassword });

            Assert.Equal(3600, response.ExpirationIn);
            Assert.Equal(response.Token, clients.State.AccessToken);
            Assert.True(clients.State.IsUserLoggedIn);
            Assert.Equal(RestClients.Anna, clients.State.CurrentUserName);
            Assert.Equal(1, clients.StateSaves);
            Assert.Equal("Anna", (await clients.Social.GetMe()).FirstName);
        }

        [Fact]
        public async Task RestApiSignInLoadsTheProfileAndAWrongPasswordIsRefused()
        {
            var auth = new RestClients(_server).RestAuth;

            await Assert.ThrowsAsync<AuthorizationException>(() => auth.Authorize(new AuthorizationRequest { Login = "anna", Password = "wrong" }));
            Assert.False(auth.IsAuthorized);

            var response = await auth.Authorize(new AuthorizationRequest { Login = RestClients.Anna, Password = RestClients.AnnaPassword });
            Assert.False(string.IsNullOrEmpty(response.Token));
            Assert.True(auth.IsAuthorized);

            await auth.Logout();
            Assert.False(auth.IsAuthorized);
            await Assert.ThrowsAsync<AuthorizationException>(() => auth.Authorize("stale-token"));
            Assert.False(auth.IsAuthorized);
        }

        [Fact]
        public async Task ExpiredTokenSignsInOnceWithStoredCredentialsAndResends()
        {
            var clients = new RestClients(_server);
            clients.StoredPasswords[RestClients.Anna] = RestClients.AnnaPassword;
            clients.State.IsUserLoggedIn = true;
            clients.State.CurrentUserName = RestClients.Anna;
            clients.State.AccessToken = "token-of-an-earlier-run";

            var me = await clients.Social.GetMe();

            Assert.Equal("u1", me.Id);
            Assert.Equal(new[] { RestClients.Anna }, clients.CredentialLookups);
            Assert.NotEqual("token-of-an-earlier-run", clients.State.AccessToken);
        }

        [Fact(Timeout = 20000)]
        public async Task StoredCredentialsThatNoLongerSignInEndInAnAuthorizationError()
        {
            var clients = new RestClients(_server);
            clients.StoredPasswords[RestClients.Anna] = "changed-since";
            clients.State.IsUserLoggedIn = true;
            clients.State.CurrentUserName = RestClients.Anna;
            clients.State.AccessToken = "token-of-an-earlier-run";

            await Assert.ThrowsAsync<AuthorizationException>(() => clients.Social.GetMe());
            Assert.Single(clients.CredentialLookups);

            clients.StoredPasswords.Clear();
            await Assert.ThrowsAsync<UserCredentialsNotFoundException>(() => clients.Social.GetMe());
        }

        [Fact]
        public async Task SignInPageCodeIsTradedForAToken()
        {
            var clients = new RestClients(_server);
            var browser = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });

            var page = await browser.GetStringAsync(clients.OAuth2.GetAuthUri());
            var data = WebUtility.HtmlDecode(Regex.Match(page, "name=\"data\" value=\"([^\"]*)\"").Groups[1].Value);
            Assert.Contains("\"cid\":\"1\"", data);
            var redirect = await browser.PostAsync(_server.Address + "/oauth", new FormUrlEncodedContent(new Dictionary<string, string>
            {
                ["username"] = RestClients.Anna, ["password"] = RestClients.AnnaPassword, ["data"] = data,
            }));
            Assert.False(clients.OAuth2.IsAuthSuccess(clients.OAuth2.GetAuthUri()).Success);
            var result = clients.OAuth2.IsAuthSuccess(redirect.Headers.Location.ToString());
            Assert.True(result.Success);

            await clients.OAuth2.AuthorizeAsync(result.Code);

            Assert.Equal(1, clients.StateSaves);
            Assert.True(clients.State.IsUserLoggedIn);
            Assert.Equal("Anna", (await clients.Social.GetMe()).FirstName);
            var refreshed = await clients.OAuth2.GetTokenAsync(null, clients.State.RefreshToken);
            Assert.NotEqual(clients.State.AccessToken, refreshed.Token);
            await Assert.ThrowsAsync<HttpBadRequestException>(() => clients.OAuth2.GetTokenAsync(result.Code));
        }

        [Fact]
        public async Task SiteSignOnKeepsTheStoreCookie()
        {
            var clients = new RestClients(_server);
            var site = new SiteAuthorizationProvider(clients, clients.State, clients.Settings);
            Assert.Throws<AccessDeniedException>(() => site.GetCurrentUserCredentials());

            clients.State.CurrentUserName = RestClients.Anna;
            clients.StoredPasswords[RestClients.Anna] = "wrong";
            await site.AuthorizeOnSite();
            Assert.False(site.IsAuthorizedOnSite);

            clients.StoredPasswords[RestClients.Anna] = RestClients.AnnaPassword;
            await site.AuthorizeOnSite();
            Assert.True(site.IsAuthorizedOnSite);
        }
    }
}
