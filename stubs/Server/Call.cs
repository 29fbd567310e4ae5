// Part of the REST server stand-in: one request as the routes see it. Its parameters come from
// the query and from a form or JSON body alike, names matched without regard to case; its user
// comes from the X-Access-Token header or an access_token parameter. A route answers with an
// object (sent as JSON), bytes, HTML text, or null for an empty body, or throws a Refusal.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Client.Server
{
    public class Call
    {
        private Call(HttpContext context, Store store, Dictionary<string, string> parameters)
        {
            Context = context;
            Store = store;
            Params = parameters;
        }

        public HttpContext Context { get; private set; }

        public Store Store { get; private set; }

        public Dictionary<string, string> Params { get; private set; }

        public string this[string name] => Params.TryGetValue(name, out var value) && value != "" ? value : null;

        public string Route(string name) => (string)Context.Request.RouteValues[name];

        /// <summary>This server's own address, e.g. http://127.0.0.1:5000.</summary>
        public string BaseUrl => Context.Request.Scheme + "://" + Context.Request.Host;

        public JObject User => Store.UserOfToken((string)Context.Request.Headers["X-Access-Token"] ?? this["access_token"]);

        /// <summary>The token's user; without a valid token the request is refused with 401.</summary>
        public JObject RequireUser() => User ?? throw new Refusal(401, "invalid_token");

        public string UserId => (string)RequireUser()["Id"];

        public static void Map(IEndpointRouteBuilder routes, Store store, string verb, string pattern, Func<Call, object> handler)
        {
            routes.MapMethods(pattern, new[] { verb }, context => Answer(context, store, handler));
        }

        private static async Task Answer(HttpContext context, Store store, Func<Call, object> handler)
        {
            var call = new Call(context, store, await ReadParameters(context.Request));
            object result;
            try
            {
                lock (store)
                {
                    result = handler(call);
                }
            }
            catch (Refusal refusal)
            {
                context.Response.StatusCode = refusal.Status;
                result = new JObject { ["error"] = refusal.Message };
            }

            if (result is byte[] bytes)
            {
                context.Response.ContentType = "application/octet-stream";
                await context.Response.Body.WriteAsync(bytes, 0, bytes.Length);
            }
            else if (result is string html)
            {
                context.Response.ContentType = "text/html; charset=utf-8";
                await context.Response.WriteAsync(html);
            }
            else if (result != null)
            {
                context.Response.ContentType = "application/json; charset=utf-8";
                await context.Response.WriteAsync(JsonConvert.SerializeObject(result));
            }
        }

        private static async Task<Dictionary<string, string>> ReadParameters(HttpRequest request)
        {
            var parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var pair in request.Query)
            {
                parameters[pair.Key] = pair.Value;
            }
            if (request.HasFormContentType)
            {
                foreach (var pair in await request.ReadFormAsync())
                {
                    parameters[pair.Key] = pair.Value;
                }
            }
            else if (request.ContentType != null && request.ContentType.StartsWith("application/json"))
            {
                var body = await new StreamReader(request.Body, Encoding.UTF8).ReadToEndAsync();
                if (JsonConvert.DeserializeObject(body) is JObject json)
                {
                    foreach (var property in json.Properties())
                    {
                        parameters[property.Name] = property.Value.Type == JTokenType.Null ? null
                            : property.Value is JValue value ? Convert.ToString(value.Value, System.Globalization.CultureInfo.InvariantCulture)
                            : property.Value.ToString(Formatting.None);
                    }
                }
            }
            return parameters;
        }
    }
}
