// Stand-in for the REST server that the app talks to (both the api/... routes of RestApi and the
// 1.0/... routes of V10RestApi, with the sign-in and sign-on addresses): a small ASP.NET Core app
// on 127.0.0.1 over an in-memory store seeded from a JSON file. Start it in-process with
// ServerHost.Start(url, seedPath), or by hand with Program (see README).
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace Client.Server
{
    public sealed class ServerHost : IDisposable
    {
        /// <summary>The seed that ships beside the server: seed/seed.json in its output folder.</summary>
        public static readonly string DefaultSeedPath = Path.Combine(AppContext.BaseDirectory, "seed", "seed.json");

        private readonly WebApplication _app;

        private ServerHost(WebApplication app, Store store)
        {
            _app = app;
            Store = store;
            Address = app.Urls.First();
        }

        /// <summary>The address that the server listens on, e.g. http://127.0.0.1:5000 (no trailing slash).</summary>
        public string Address { get; private set; }

        public Store Store { get; private set; }

        /// <summary>Starts the server on the url (port 0 takes a free port) with the seed's data.</summary>
        public static ServerHost Start(string url, string seedPath = null)
        {
            var store = new Store(seedPath ?? DefaultSeedPath);
            var builder = WebApplication.CreateBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls(url);
            var app = builder.Build();

            // The 1.0 routes are written here without ".json", so that 1.0/social/content_bindings/{id},
            // which the client asks for with and without it, is one route; a doubled slash is one.
            app.Use((context, next) =>
            {
                var path = Regex.Replace(context.Request.Path.Value, "/{2,}", "/");
                context.Request.Path = path.StartsWith("/1.0/") && path.EndsWith(".json") ? path.Substring(0, path.Length - 5) : path;
                return next(context);
            });
            app.UseRouting();

            AuthRoutes.Map(app, store);
            ApiRoutes.Map(app, store);
            V10Routes.Map(app, store);
            SocialRoutes.Map(app, store);
            LicenceRoutes.Map(app, store);

            app.StartAsync().GetAwaiter().GetResult();
            return new ServerHost(app, store);
        }

        public void WaitForShutdown()
        {
            _app.WaitForShutdown();
        }

        public void Stop()
        {
            _app.StopAsync().GetAwaiter().GetResult();
        }

        public void Dispose()
        {
            Stop();
            ((IAsyncDisposable)_app).DisposeAsync().AsTask().GetAwaiter().GetResult();
        }
    }
}
