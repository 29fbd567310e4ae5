using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using Client.Core.Portable.Exceptions;
using Client.DataProviders.Portable.Classes.RestApi;
using Client.DataProviders.Portable.Exceptions;
using Client.DataProviders.Portable.Interfaces;
using Client.Standalone.DataProviders.Portable.Interfaces;
using Client.Tests.Support;
using Portable.Core.Models;
using Xunit;

namespace Client.Tests.Rest
{
    public class ServiceTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture _server;

        public ServiceTests(ServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public async Task PromoCodeStatusIsTheSignedInUsers()
        {
            // two devices, one signed in as anna, one as boris
            using var annasDevice = new AppServices(_server).SignedIn();
            // Resolved before the second AppServices is made, because that one starts a fresh
            // container; this provider stays tied to the first device's sign-in.
            var anna = Mvx.Resolve<IV10RestApiPromoCodeProvider>();
            using var borisDevice = new AppServices(_server).SignedIn("boris", "boris-reads");
            var boris = Mvx.Resolve<IV10RestApiPromoCodeProvider>();

            // The same code gives a different answer for each user, which shows that every call
            // carries its own user's token: false on the first device, true on the second. An
            // unknown code comes back as a 404 and is raised as HttpNotFoundException.
            Assert.False(await anna.Get("SPRING"));
            Assert.True(await boris.Get("SPRING"));
            await Assert.ThrowsAsync<HttpNotFoundException>(() => anna.Get("NO-SUCH-CODE"));
        }

        [Fact]
        public async Task ProxySettingsAreSetAndReadBack()
        {
            using (new AppServices(_server))
            {
                // No sign-in happens before these proxy calls; the bare container is enough.
                var proxy = new RestApiProxyProvider(Mvx.Resolve<IRestApi>());

                var set = await proxy.Set(ProxyType.Http, "proxy.local", 3128, "reader", "secret");
                var read = await proxy.Get();

                Assert.Equal(ProxyType.Http, read.Type);
                Assert.Equal("proxy.local", read.Hostname);
                Assert.Equal(3128, read.Port);
                Assert.Equal("reader", read.Username);
                // The password is compared with what Set returned, not with the literal passed in,
                // so the test does not require it to come back unchanged.
                Assert.Equal(set.Password, read.Password);
            }
        }

        [Fact]
        public async Task InstallationStatisticReachesTheServer()
        {
            using (new AppServices(_server))
            {
                var statistics = new RestApiStatisticsProvider(Mvx.Resolve<IRestApi>());

                await statistics.AddInstallationStatistic("tablet", "armv7", "Android 4.4", new DateTime(2014, 3, 1, 12, 0, 0));
            }

            // The lock guards the store that the in-process server shares. Last() takes the newest
            // entry, because every test in the class uses the same fixture's server and its store
            // keeps earlier entries.
            lock (_server.Server.Store)
            {
                var installation = _server.Server.Store.Items("Installations").Last();
                Assert.Equal("tablet", (string)installation["deviceType"]);
                Assert.Equal("Android 4.4", (string)installation["os"]);
                // The DateTime, built with no kind, is expected to reach the store as the string
                // 2014-03-01 12:00:00Z.
                Assert.Equal("2014-03-01 12:00:00Z", (string)installation["osActivationDate"]);
            }
        }

        /// <summary>
        /// Each row pairs a status with the exception expected from CheckStatusCode. Created and
        /// ServiceUnavailable have no type of their own and must raise exactly HttpException.
        /// Unauthorized raises AuthorizationException rather than an Http-named type.
        /// </summary>
        [Theory]
        [InlineData(HttpStatusCode.BadRequest, typeof(HttpBadRequestException))]
        [InlineData(HttpStatusCode.Unauthorized, typeof(AuthorizationException))]
        [InlineData(HttpStatusCode.Forbidden, typeof(HttpForbiddenException))]
        [InlineData(HttpStatusCode.NotFound, typeof(HttpNotFoundException))]
        [InlineData(HttpStatusCode.ProxyAuthenticationRequired, typeof(ProxyAuthenticationRequiredException))]
        [InlineData(HttpStatusCode.InternalServerError, typeof(HttpErrorInternalServer))]
        [InlineData(HttpStatusCode.Created, typeof(HttpException))]
        [InlineData(HttpStatusCode.ServiceUnavailable, typeof(HttpException))]
        public async Task StatusValidatorMapsErrorsToExceptions(HttpStatusCode status, Type expected)
        {
            var validator = new HttpStatusCodeValidator();

            // Record.ExceptionAsync captures the exception instead of failing the test, and IsType
            // then demands the exact type, so a subclass would not match.
            var error = await Record.ExceptionAsync(() => validator.CheckStatusCode(status));

            Assert.IsType(expected, error);
        }

        [Theory]
        [InlineData(HttpStatusCode.OK)]
        [InlineData(HttpStatusCode.NoContent)]
        [InlineData(HttpStatusCode.PartialContent)]
        public async Task StatusValidatorPassesSuccess(HttpStatusCode status)
        {
            // Only these success codes may pass without an exception; Created (201) is not among
            // them and is rejected in the theory above.
            Assert.Null(await Record.ExceptionAsync(() => new HttpStatusCodeValidator().CheckStatusCode(status)));
        }
    }
}
