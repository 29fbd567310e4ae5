/*
 * Default settings: the service, sign-in, store sign-on and identity addresses and a 60-second
 * request timeout; each is settable, so a caller may replace any after construction.
 */
using Client.Core.Portable.Interfaces;

namespace Client.Core.Portable.Classes
{
    public class AppSettings : IAppSettings
    {
        public AppSettings()
        {
            ServiceUri = "https://ds.obbetro.com";
            RequestTimeout = 60;
            AuthUri = "https://oauth.provider.example/token";
            SiteAuthUri = "https://api.bookstore.example/1.0/admin/sso_login.json";
            IdServiceUri = "https://id.obbetro.com";
        }

        public string ServiceUri { get; set; }
        public int RequestTimeout { get; set; }
        public string AuthUri { get; set; }
        public string SiteAuthUri { get; set; }
        public string IdServiceUri { get; set; }
    }
}
