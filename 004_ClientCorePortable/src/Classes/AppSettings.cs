using Client.Core.Portable.Interfaces;

namespace Client.Core.Portable.Classes
{
    public class AppSettings : IAppSettings
    {
        public AppSettings()
        {
            ServiceUri = "https://ds.obbetro.com";
            RequestTimeout = 60;
        }

        public string ServiceUri { get; set; }
        public int RequestTimeout { get; set; }
    }
}
