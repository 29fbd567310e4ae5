// Part of the REST server stand-in: the licence server, which always refuses. Software keys and
// their activation, lease bind and return, licences, device and lease tickets and signatures, in
// both route families, answer 403 Forbidden, which the client's status validator turns into
// HttpForbiddenException. It holds no keys and grants nothing.
using Microsoft.AspNetCore.Routing;

namespace Client.Server
{
    public static class LicenceRoutes
    {
        private static readonly string[] Refused =
        {
            "GET api/subscriptions/{sid}/softwarekeys",
            "GET api/subscriptions/{sid}/softwarekeys/{keyId}",
            "GET api/subscriptions/{sid}/softwarekeys/{keyId}/data",
            "GET api/subscriptions/{sid}/leases/{lid}/license",
            "POST api/subscriptions/{sid}/leases/{lid}/bind",
            "POST api/subscriptions/{sid}/leases/{lid}/unbind",
            "GET api/catalog/{cid}/bundles/{bid}/signatures",
            "GET api/catalog/{cid}/bundles/{bid}/signatures/{sn}",
            "GET 1.0/subscriptions/{sid}/software_licenses",
            "POST 1.0/subscriptions/{sid}/software_licenses/activate",
            "POST 1.0/subscriptions/{sid}/leases/{lid}/bind",
            "POST 1.0/subscriptions/{sid}/leases/{lid}/return",
            "GET 1.0/subscriptions/{sid}/leases/{lid}/license",
            "GET 1.0/subscriptions/{sid}/leases/{lid}/ticket",
            "GET 1.0/user_devices/{sn}/ticket",
            "GET 1.0/subscriptions/{sid}/leases/{lid}/file_versions/{version}/signature",
            "POST 1.0/providers/bundles/{hash}/create_signature",
        };

        public static void Map(IEndpointRouteBuilder routes, Store store)
        {
            foreach (var route in Refused)
            {
                var parts = route.Split(' ');
                Call.Map(routes, store, parts[0], parts[1], c => throw new Refusal(403, "licence_refused"));
            }
        }
    }
}
