// Part of the REST server stand-in: the 1.0/... routes of V10RestApi (subscriptions, leases,
// file versions and their torrents, catalogue items, promo codes), and the covers and bundle files
// that those answers point at. The user comes from the access_token parameter.
using System;
using System.Linq;
using System.Text;
using Microsoft.AspNetCore.Routing;
using Newtonsoft.Json.Linq;

namespace Client.Server
{
    public static class V10Routes
    {
        public static void Map(IEndpointRouteBuilder routes, Store store)
        {
            Call.Map(routes, store, "GET", "1.0/subscriptions/list", c => new JObject
            {
                ["subscriptions"] = new JArray(ApiRoutes.Subscriptions(c).Select(s => new JObject { ["Id"] = s["Id"], ["Provider"] = s["Provider"], ["IsMyOwn"] = s["IsMyOwn"] })),
            });
            Call.Map(routes, store, "GET", "1.0/subscriptions/{sid}/leases/list", c => new JObject
            {
                ["leases"] = new JArray(ApiRoutes.Leases(c).Select(l => new JObject
                {
                    ["Id"] = l["Id"], ["CatalogId"] = l["CatalogId"], ["DeviceSn"] = l["DeviceSn"], ["BeginDate"] = l["BeginDate"], ["Period"] = l["Period"],
                })),
            });
            Call.Map(routes, store, "GET", "1.0/subscriptions/{sid}/leases/{lid}/file_versions/list", c => new JObject
            {
                ["versions"] = new JArray(ApiRoutes.Bundles(c, (string)ApiRoutes.FindLease(c)["CatalogId"]).Select(ApiRoutes.Version)),
            });
            Call.Map(routes, store, "GET", "1.0/subscriptions/{sid}/leases/{lid}/file_versions/{major}-{minor}/torrent", c =>
            {
                var bundle = ApiRoutes.Found(ApiRoutes.Bundles(c, (string)ApiRoutes.FindLease(c)["CatalogId"])
                    .FirstOrDefault(b => (string)b["VersionMajor"] == c.Route("major") && (string)b["VersionMinor"] == c.Route("minor")));
                return new JObject { ["torrent"] = Convert.ToBase64String(Encoding.UTF8.GetBytes(Torrent(c, bundle))) };
            });
            Call.Map(routes, store, "GET", "1.0/catalog/list/{cid}", c => ApiRoutes.Item(c, ApiRoutes.Found(store.Find("Catalog", c.Route("cid"))), true));
            Call.Map(routes, store, "GET", "1.0/promo/status/{code}", c =>
            {
                var promo = ApiRoutes.Found(store.Items("PromoCodes").FirstOrDefault(p => (string)p["Code"] == c.Route("code")));
                return new JObject { ["activate"] = promo["ActivatedBy"].Any(u => (string)u == c.UserId) };
            });

            Call.Map(routes, store, "GET", "covers/{cid}", c => Convert.FromBase64String((string)ApiRoutes.Found(store.Find("Catalog", c.Route("cid")))["Cover"]));
            Call.Map(routes, store, "GET", "bundles/{cid}/{bid}", c =>
                ApiRoutes.Found(store.BundleFile(ApiRoutes.Found(ApiRoutes.Bundles(c, c.Route("cid")).FirstOrDefault(b => (string)b["Id"] == c.Route("bid"))))));
        }

        /// <summary>
        /// A torrent (bencoded) with one web seed: info.name is the bundle id, url-list the bundle
        /// file's address on this server.
        /// </summary>
        private static string Torrent(Call c, JObject bundle)
        {
            var name = (string)bundle["Id"];
            var url = c.BaseUrl + "/bundles/" + bundle["CatalogId"] + "/" + name;
            var length = c.Store.BundleFile(bundle)?.Length ?? 0;
            return "d4:infod6:lengthi" + length + "e4:name" + Encoding.UTF8.GetByteCount(name) + ":" + name
                + "e8:url-list" + Encoding.UTF8.GetByteCount(url) + ":" + url + "e";
        }
    }
}
