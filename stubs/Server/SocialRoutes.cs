// Part of the REST server stand-in: the 1.0/social/... routes that both social providers call
// (users, groups, posts with their comments and shares, content bindings). Everything is per user:
// a user sees the posts that they wrote or that are shared with them or with one of their groups,
// and changes only their own. Posts, comments, shares and bindings are really created and
// deleted; a share has no id of its own, it is named by its group or user.
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Routing;
using Newtonsoft.Json.Linq;

namespace Client.Server
{
    public static class SocialRoutes
    {
        private const string Social = "1.0/social/";

        public static void Map(IEndpointRouteBuilder routes, Store store)
        {
            Call.Map(routes, store, "GET", Social + "users/me", c => Person(c.RequireUser()));
            Call.Map(routes, store, "GET", Social + "users/{uid}", c =>
            {
                c.RequireUser();
                return Person(ApiRoutes.Found(store.Find("Users", c.Route("uid"))));
            });
            Call.Map(routes, store, "GET", Social + "groups", c => new JArray(Groups(c).Select(g => Group(store, g))));
            Call.Map(routes, store, "GET", Social + "groups/{gid}", c => Group(store, FindGroup(c)));
            Call.Map(routes, store, "GET", Social + "groups/{gid}/users", c => Group(store, FindGroup(c))["Users"]);

            Call.Map(routes, store, "GET", Social + "posts", c =>
            {
                var uri = c["uri"];
                var groupId = c["groupId"] ?? c["group_id"];
                var since = long.Parse(c["updateTimeSince"] ?? c["last_update_from"] ?? "0");
                return new JArray(VisiblePosts(c)
                    .Where(p => uri == null || (string)store.Find("ContentBindings", (string)p["ContentBindingId"])?["Uri"] == uri)
                    .Where(p => groupId == null || p["Shares"].Any(s => (string)s["GroupId"] == groupId))
                    .Where(p => (long)p["LastUpdate"] >= since)
                    .OrderByDescending(p => (long)p["Date"])
                    .Select(p => Post(store, p)));
            });
            Call.Map(routes, store, "POST", Social + "posts", c =>
            {
                var bindingId = c["contentBindingId"];
                if (bindingId != null)
                {
                    ApiRoutes.Found(store.Find("ContentBindings", bindingId));
                }
                var post = new JObject
                {
                    ["Id"] = Store.NewId("p"), ["Author"] = c.UserId, ["Data"] = c["data"], ["Date"] = Store.Now, ["LastUpdate"] = Store.Now,
                    ["ContentBindingId"] = bindingId, ["Comments"] = new JArray(), ["Shares"] = new JArray(),
                };
                store.List("Posts").Add(post);
                return Post(store, post);
            });
            Call.Map(routes, store, "DELETE", Social + "posts/{pid}", c =>
            {
                OwnPost(c, ApiRoutes.Found(FindPost(c))).Remove();
                return null;
            });

            Call.Map(routes, store, "GET", Social + "posts/{pid}/shares", c => ApiRoutes.Found(FindPost(c))["Shares"]);
            Call.Map(routes, store, "POST", Social + "posts/{pid}/shares", c =>
            {
                var post = OwnPost(c, ApiRoutes.Found(FindPost(c)));
                var groupId = c["groupId"];
                var userId = groupId == null ? c["userId"] : null;
                if ((groupId != null ? store.Find("Groups", groupId) : store.Find("Users", userId)) == null)
                {
                    throw new Refusal(400, "no_such_user_or_group");
                }
                var share = new JObject { ["GroupId"] = groupId, ["UserId"] = userId };
                ((JArray)post["Shares"]).Add(share);
                post["LastUpdate"] = Store.Now;
                return share;
            });
            Call.Map(routes, store, "DELETE", Social + "posts/{pid}/shares/{shid}", c =>
            {
                var post = OwnPost(c, ApiRoutes.Found(FindPost(c)));
                ApiRoutes.Found(post["Shares"].FirstOrDefault(s => (string)s["GroupId"] == c.Route("shid") || (string)s["UserId"] == c.Route("shid"))).Remove();
                post["LastUpdate"] = Store.Now;
                return null;
            });

            Call.Map(routes, store, "POST", Social + "posts/{pid}/comments", c =>
            {
                var post = FindPost(c) ?? throw new Refusal(400, "no_such_post");
                var comment = new JObject { ["Id"] = Store.NewId("m"), ["Author"] = c.UserId, ["Data"] = c["data"], ["Date"] = Store.Now };
                ((JArray)post["Comments"]).Add(comment);
                post["LastUpdate"] = Store.Now;
                return Comment(store, post, comment);
            });
            Call.Map(routes, store, "DELETE", Social + "posts/{pid}/comments/{cid}", c =>
            {
                var post = FindPost(c) ?? throw new Refusal(400, "no_such_post");
                var comment = Store.Find((JArray)post["Comments"], c.Route("cid")) ?? throw new Refusal(400, "no_such_comment");
                if ((string)comment["Author"] != c.UserId)
                {
                    throw new Refusal(403, "not_yours");
                }
                comment.Remove();
                post["LastUpdate"] = Store.Now;
                return null;
            });

            Call.Map(routes, store, "POST", Social + "content_bindings", c =>
            {
                var binding = new JObject { ["Id"] = Store.NewId("cb"), ["Owner"] = c.UserId, ["Uri"] = c["uri"], ["Type"] = c["type"], ["Data"] = c["data"] ?? "" };
                store.List("ContentBindings").Add(binding);
                return Binding(binding);
            });
            Call.Map(routes, store, "GET", Social + "content_bindings/{id}", c =>
            {
                c.RequireUser();
                return Binding(ApiRoutes.Found(store.Find("ContentBindings", c.Route("id"))));
            });
            Call.Map(routes, store, "DELETE", Social + "content_bindings/{id}", c =>
            {
                var binding = ApiRoutes.Found(store.Find("ContentBindings", c.Route("id")));
                if ((string)binding["Owner"] != c.UserId)
                {
                    throw new Refusal(403, "not_yours");
                }
                binding.Remove();
                return null;
            });
        }

        private static JObject Person(JObject user) => user == null ? null : new JObject { ["Id"] = user["Id"], ["FirstName"] = user["FirstName"], ["LastName"] = user["LastName"] };

        private static IEnumerable<JObject> Groups(Call c)
        {
            var userId = c.UserId;
            return c.Store.Items("Groups").Where(g => g["Members"].Any(m => (string)m == userId));
        }

        private static JObject FindGroup(Call c)
        {
            c.RequireUser();
            return ApiRoutes.Found(c.Store.Find("Groups", c.Route("gid")));
        }

        private static JObject Group(Store store, JObject group) => new JObject
        {
            ["Id"] = group["Id"], ["Name"] = group["Name"], ["Users"] = new JArray(group["Members"].Select(m => Person(store.Find("Users", (string)m)))),
        };

        private static IEnumerable<JObject> VisiblePosts(Call c)
        {
            var userId = c.UserId;
            var groupIds = Groups(c).Select(g => (string)g["Id"]).ToList();
            return c.Store.Items("Posts").Where(p => (string)p["Author"] == userId
                || p["Shares"].Any(s => (string)s["UserId"] == userId || groupIds.Contains((string)s["GroupId"])));
        }

        private static JObject FindPost(Call c) => VisiblePosts(c).FirstOrDefault(p => (string)p["Id"] == c.Route("pid"));

        private static JObject OwnPost(Call c, JObject post)
        {
            return (string)post["Author"] == c.UserId ? post : throw new Refusal(403, "not_yours");
        }

        private static JObject Post(Store store, JObject post) => new JObject
        {
            ["Id"] = post["Id"], ["Data"] = post["Data"], ["Date"] = post["Date"], ["LastUpdate"] = post["LastUpdate"],
            ["Author"] = Person(store.Find("Users", (string)post["Author"])),
            ["ContentBinding"] = Binding(store.Find("ContentBindings", (string)post["ContentBindingId"])),
            ["Comments"] = new JArray(post["Comments"].Select(m => Comment(store, post, (JObject)m))),
            ["Shares"] = post["Shares"].DeepClone(),
        };

        private static JObject Comment(Store store, JObject post, JObject comment) => new JObject
        {
            ["Id"] = comment["Id"], ["PostId"] = post["Id"], ["Data"] = comment["Data"], ["Date"] = comment["Date"], ["Author"] = Person(store.Find("Users", (string)comment["Author"])),
        };

        private static JObject Binding(JObject binding)
        {
            if (binding == null)
            {
                return null;
            }
            var shape = (JObject)binding.DeepClone();
            shape.Remove("Owner");
            return shape;
        }
    }
}
