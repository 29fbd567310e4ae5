// Part of the REST server stand-in: the sign-in addresses, all plain stand-ins over the seed's
// users. auth/token takes the password grant (a form, as the 1.0 client sends it, or JSON
// {Login, Password}) and issues a token; oauth is a sign-in page that hands out a one-time code by
// a redirect to oauth/done, and oauth/token trades that code, or a refresh token, for a token;
// 1.0/admin/sso_login signs a user on to the web store with a cookie. A wrong password gets 401.
using System;
using System.Net;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Newtonsoft.Json.Linq;

namespace Client.Server
{
    public static class AuthRoutes
    {
        public static void Map(IEndpointRouteBuilder routes, Store store)
        {
            Call.Map(routes, store, "POST", "auth/token", c =>
            {
                var user = SignIn(c, c["username"] ?? c["Login"], c["password"]);
                var token = store.IssueToken(user);
                return c.Context.Request.HasFormContentType
                    ? new JObject { ["access_token"] = token, ["token_type"] = "bearer", ["expires_in"] = store.TokenLifetime }
                    : new JObject { ["Token"] = token, ["ExpirationIn"] = store.TokenLifetime };
            });

            Call.Map(routes, store, "GET", "oauth", c => Page(c["data"], null));
            Call.Map(routes, store, "POST", "oauth", c =>
            {
                var user = store.SignIn(c["username"], c["password"]);
                if (user == null)
                {
                    c.Context.Response.StatusCode = 401;
                    return Page(c["data"], "Wrong user name or password.");
                }
                c.Context.Response.Redirect(c.BaseUrl + "/oauth/done?code=" + store.IssueCode(user));
                return null;
            });
            Call.Map(routes, store, "GET", "oauth/done", c => "<html><body><p>Signed in.</p></body></html>");
            Call.Map(routes, store, "POST", "oauth/token", c =>
            {
                var isRefresh = c["GrantType"] == "refreshToken";
                var user = store.Redeem(isRefresh ? c["RefreshToken"] : c["Code"], isRefresh) ?? throw new Refusal(400, "invalid_grant");
                return new JObject { ["Token"] = store.IssueToken(user), ["RefreshToken"] = store.IssueRefreshToken(user) };
            });

            Call.Map(routes, store, "POST", "1.0/admin/sso_login", c =>
            {
                var user = SignIn(c, c["username"], c["password"]);
                c.Context.Response.Cookies.Append("session", store.IssueToken(user),
                    new CookieOptions { Path = "/", Expires = DateTimeOffset.UtcNow.AddSeconds(store.TokenLifetime) });
                return new JObject { ["result"] = "ok", ["message"] = "Signed on." };
            });
        }

        private static JObject SignIn(Call c, string login, string password)
        {
            return c.Store.SignIn(login, password) ?? throw new Refusal(401, "invalid_grant");
        }

        private static string Page(string data, string message)
        {
            return "<html><body>" + (message == null ? "" : "<p>" + message + "</p>")
                + "<form method=\"post\" action=\"/oauth\"><input type=\"hidden\" name=\"data\" value=\"" + WebUtility.HtmlEncode(data) + "\"/>"
                + "<input name=\"username\"/><input name=\"password\" type=\"password\"/><input type=\"submit\" value=\"Sign in\"/></form></body></html>";
        }
    }
}
