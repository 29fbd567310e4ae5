using System;
using System.IO;
using Client.Core.Portable.Classes;
using Client.Server;
using Newtonsoft.Json;

namespace Client.Tests.Support
{
    /// <summary>
    /// The server stand-in (stubs/Server), started in-process on 127.0.0.1 with a free port and the
    /// seed that ships with it, and the app settings that point every address the app calls at it.
    /// </summary>
    public sealed class ServerFixture : IDisposable
    {
        public ServerFixture()
        {
            Server = ServerHost.Start("http://127.0.0.1:0");
        }

        public ServerHost Server { get; private set; }

        public string Address => Server.Address;

        public AppSettings Settings()
        {
            return new AppSettings
            {
                ServiceUri = Address,
                AuthUri = Address + "/auth/token",
                SiteAuthUri = Address + "/1.0/admin/sso_login.json",
                IdServiceUri = Address,
            };
        }

        /// <summary>Writes settings.json into the app's folder, as the app reads its settings from there.</summary>
        public void WriteSettings(string appFolder)
        {
            File.WriteAllText(Path.Combine(appFolder, "settings.json"), JsonConvert.SerializeObject(Settings()));
        }

        public void Dispose()
        {
            Server.Dispose();
        }
    }
}
