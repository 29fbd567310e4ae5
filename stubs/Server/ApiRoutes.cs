// Part of the REST server stand-in: the api/... routes of the RestApi providers (profiles,
// catalogue, bundle versions and bundle files, subscriptions, leases, proxy settings,
// installation statistics). Bodies are JSON; the user comes from the X-Access-Token header.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Routing;
using Newtonsoft.Json.Linq;

namespace Client.Server
{
    public static class ApiRoutes
    {
        public static void Map(IEndpointRouteBuilder routes, Store store)
        {
            Call.Map(routes, store, "GET", "api/profiles/me", c => Profile(c.RequireUser()));
            Call.Map(routes, store, "GET", "api/profiles", c =>
            {
                c.RequireUser();
                return new JArray(store.Items("Users").Select(Profile));
            });
            Call.Map(routes, store, "GET", "api/profiles/{id}", c =>
            {
                c.RequireUser();
                return Profile(Found(store.Find("Users", c.Route("id"))));
            });
            Call.Map(routes, store, "POST", "api/profiles", c =>
            {
                if (c["Login"] == null || store.Items("Users").Any(u => (string)u["Login"] == c["Login"]))
                {
                    throw new Refusal(400, "login_taken");
                }
                var user = new JObject { ["Id"] = Store.NewId("u"), ["Login"] = c["Login"], ["Password"] = c["Password"], ["FirstName"] = c["Login"] };
                store.List("Users").Add(user);
                return Profile(user);
            });
            Call.Map(routes, store, "DELETE", "api/profiles/{id}", c =>
            {
                c.RequireUser();
                Found(store.Find("Users", c.Route("id"))).Remove();
                return null;
            });

            Call.Map(routes, store, "GET", "api/catalog", c => new JArray(store.Items("Catalog").Select(i => Item(c, i, false))));
            Call.Map(routes, store, "GET", "api/catalog/{cid}", c => Item(c, Found(store.Find("Catalog", c.Route("cid"))), false));
            Call.Map(routes, store, "GET", "api/catalog/{cid}/bundles", c => new JArray(Bundles(c, c.Route("cid")).Select(Version)));
            Call.Map(routes, store, "GET", "api/catalog/{cid}/bundles/latest", c =>
                Version(Found(Bundles(c, c.Route("cid")).OrderBy(b => (int)b["VersionMajor"]).ThenBy(b => (int)b["VersionMinor"]).LastOrDefault())));
            Call.Map(routes, store, "GET", "api/catalog/{cid}/bundles/{bid}", c => Version(Bundle(c)));
            Call.Map(routes, store, "GET", "api/catalog/{cid}/bundles/{bid}/info", c =>
                new JValue(Convert.ToBase64String(Found(BundleZip.Read(Zip(c), "meta/.bundleinfo")))));
            Call.Map(routes, store, "GET", "api/catalog/{cid}/bundles/{bid}/files", c => new JArray(BundleZip.Files(Zip(c))));
            Call.Map(routes, store, "GET", "api/catalog/{cid}/bundles/{bid}/file_data/{**path}", c =>
                Found(BundleZip.Read(Zip(c), BundleZip.DataFolder + c.Route("path"))));
            Call.Map(routes, store, "GET", "api/catalog/{cid}/bundles/{bid}/file_info/{**path}", c =>
                Found(BundleZip.Extra(Zip(c), BundleZip.DataFolder + c.Route("path"))));

            Call.Map(routes, store, "GET", "api/subscriptions", c => new JArray(Subscriptions(c).Select(Subscription)));
            Call.Map(routes, store, "GET", "api/subscriptions/{sid}", c =>
                Subscription(Found(Subscriptions(c).FirstOrDefault(s => (string)s["Id"] == c.Route("sid")))));
            Call.Map(routes, store, "GET", "api/subscriptions/{sid}/leases", c => new JArray(Leases(c).Select(Lease)));
            Call.Map(routes, store, "GET", "api/subscriptions/{sid}/leases/{lid}", c => Lease(FindLease(c)));
            Call.Map(routes, store, "PATCH", "api/subscriptions/{sid}/leases/{lid}", c =>
            {
                var lease = FindLease(c);
                lease["AvailableOffline"] = bool.Parse(c["AvaialableOffline"] ?? c["AvailableOffline"] ?? "false");
                return Lease(lease);
            });

            Call.Map(routes, store, "GET", "api/config/proxy", c => store.Data["Proxy"]);
            Call.Map(routes, store, "POST", "api/config/proxy", c =>
                store.Data["Proxy"] = new JObject
                {
                    ["Type"] = int.Parse(c["type"] ?? "0"),
                    ["Hostname"] = c["hostname"],
                    ["Port"] = int.Parse(c["port"] ?? "0"),
                    ["Username"] = c["username"],
                    ["Password"] = c["password"],
                });

            Call.Map(routes, store, "POST", "api/statistics/installations", c =>
            {
                var installation = new JObject { ["Date"] = Store.Now };
                foreach (var name in new[] { "deviceType", "processorString", "os", "osActivationDate" })
                {
                    installation[name] = c[name];
                }
                store.List("Installations").Add(installation);
                return new JObject();
            });
        }

        public static T Found<T>(T value) where T : class => value ?? throw new Refusal(404, "not_found");

        private static JObject Profile(JObject user) => new JObject
        {
            ["Id"] = user["Id"], ["Login"] = user["Login"], ["FirstName"] = user["FirstName"], ["LastName"] = user["LastName"], ["Email"] = user["Email"],
        };

        /// <summary>A catalogue item as RestApi reads it (Title, authors as names) or as the 1.0 API does.</summary>
        public static JObject Item(Call c, JObject item, bool v10)
        {
            var shape = (JObject)item.DeepClone();
            shape.Remove("Cover");
            shape["CoverUrl"] = c.BaseUrl + "/covers/" + item["Id"];
            if (!v10)
            {
                shape["Title"] = shape["Name"];
                shape.Remove("Name");
                shape["Authors"] = new JArray(item["Authors"].Select(a => string.Join(" ", new[] { a["FirstName"], a["MiddleName"], a["LastName"] }
                    .Select(n => (string)n).Where(n => !string.IsNullOrEmpty(n)))));
            }
            return shape;
        }

        public static IEnumerable<JObject> Bundles(Call c, string catalogId) => c.Store.Items("Bundles").Where(b => (string)b["CatalogId"] == catalogId);

        private static JObject Bundle(Call c) => Found(Bundles(c, c.Route("cid")).FirstOrDefault(b => (string)b["Id"] == c.Route("bid")));

        private static byte[] Zip(Call c) => Found(c.Store.BundleFile(Bundle(c)));

        public static JObject Version(JObject bundle)
        {
            var shape = (JObject)bundle.DeepClone();
            shape.Remove("Path");
            return shape;
        }

        public static IEnumerable<JObject> Subscriptions(Call c)
        {
            var userId = c.UserId;
            return c.Store.Items("Subscriptions").Where(s => (string)s["Owner"] == userId);
        }

        private static JObject Subscription(JObject s) => new JObject { ["Id"] = s["Id"], ["Name"] = s["Provider"], ["IsMyOwn"] = s["IsMyOwn"] };

        public static IEnumerable<JObject> Leases(Call c) => c.Store.Items("Leases").Where(l => (string)l["SubscriptionId"] == c.Route("sid"));

        public static JObject FindLease(Call c) => Found(Leases(c).FirstOrDefault(l => (string)l["Id"] == c.Route("lid")));

        private static JObject Lease(JObject l) => new JObject
        {
            ["Id"] = l["Id"], ["CatalogId"] = l["CatalogId"], ["KeySn"] = l["DeviceSn"], ["BeginDate"] = l["BeginDate"], ["Period"] = l["Period"], ["AvailableOffline"] = l["AvailableOffline"],
        };
    }
}
