/*
 * Holds a ProxyType with hostname, port, username and password; none of these values are checked
 * here.
 */
namespace Portable.Core.Models
{
    public class ProxySettings
    {
        public ProxyType Type { get; set; }

        public string Hostname { get; set; }

        public int Port { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }
    }
}
