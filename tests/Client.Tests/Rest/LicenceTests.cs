/*
 * Runs the licence calls through two layers: the standalone providers the container resolves after
 * AppServices signs in, and the REST API providers built directly on a signed-in API object.
 */
using System;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using Client.DataProviders.Portable.Classes.RestApi;
using Client.DataProviders.Portable.Exceptions;
using Client.DataProviders.Portable.Interfaces;
using Client.Standalone.DataProviders.Portable.Interfaces;
using Client.Tests.Support;
using Xunit;

namespace Client.Tests.Rest
{
    /// <summary>The server is a licence server that always refuses; each licence call ends in HttpForbiddenException.</summary>
    public class LicenceTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture _server;

        public LicenceTests(ServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public async Task EveryLicenceCallOfTheStandaloneProvidersIsRefused()
        {
            // The ids are ones that CollectionTests reads from the same store: subscription s1,
            // lease l1, item c1 at version 1.1, and lease l3 of s2 with key DEMO. So the calls
            // meet data that exists.
            using (new AppServices(_server).SignedIn())
            {
                var leases = Mvx.Resolve<ILeaseProvider>();
                var bundles = Mvx.Resolve<IV10RestApiBundleProvider>();
                var softwareKeys = Mvx.Resolve<IV10RestApiSoftwareKeyProvider>();

                // ThrowsAsync fails if the task completes, and also if it throws any exception
                // type other than the one named.
                await Assert.ThrowsAsync<HttpForbiddenException>(() => softwareKeys.Get("s1"));
                await Assert.ThrowsAsync<HttpForbiddenException>(() => leases.Bind("s1", "l1", "key-1"));
                await Assert.ThrowsAsync<HttpForbiddenException>(() => leases.Unbind("s1", "l1"));
                await Assert.ThrowsAsync<HttpForbiddenException>(() => leases.GetLicense("s1", "l1"));
                await Assert.ThrowsAsync<HttpForbiddenException>(() => leases.GetLeaseTicket("s2", "l3"));
                await Assert.ThrowsAsync<HttpForbiddenException>(() => leases.GetDeviceTicket("DEMO"));
                await Assert.ThrowsAsync<HttpForbiddenException>(() => bundles.GetSignatureData("s1", "l1", "c1", new Version(1, 1)));
                // This is the other overload of GetSignatureData, taking c3b3, device, lease, DEMO
                // and c3.
                await Assert.ThrowsAsync<HttpForbiddenException>(() => bundles.GetSignatureData("c3b3", "device", "lease", "DEMO", "c3"));
            }
        }

        [Fact]
        public async Task EveryLicenceCallOfTheRestApiProvidersIsRefused()
        {
            // These providers take the API object directly, with no container between them.
            using (var app = new AppServices(_server))
            {
                var api = app.RestApiSignedIn();
                var subscriptions = new RestApiSubscriptionProvider(api);
                var leases = new RestApiLeaseProvider(api);
                var bundles = new RestApiBundleProvider(api);

                // Listing, reading and downloading a subscription's software keys are each
                // refused.
                await Assert.ThrowsAsync<HttpForbiddenException>(() => subscriptions.GetSoftwareKeys("s1"));
                await Assert.ThrowsAsync<HttpForbiddenException>(() => subscriptions.GetSoftwareKey("s1", "k1"));
                await Assert.ThrowsAsync<HttpForbiddenException>(() => subscriptions.GetSoftwareKeyData("s1", "k1"));
                await Assert.ThrowsAsync<HttpForbiddenException>(() => leases.GetLicense("s1", "l1"));
                await Assert.ThrowsAsync<HttpForbiddenException>(() => leases.Bind("s1", "l1", "key-1"));
                await Assert.ThrowsAsync<HttpForbiddenException>(() => leases.Unbind("s1", "l1"));
                // The signatures of bundle b1 of item c1, both the list and the one for a device,
                // are refused like the other calls.
                await Assert.ThrowsAsync<HttpForbiddenException>(() => bundles.GetSignatures("c1", "b1"));
                await Assert.ThrowsAsync<HttpForbiddenException>(() => bundles.GetSignature("c1", "b1", "device"));
            }
        }
    }
}
