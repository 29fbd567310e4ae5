// Stand-in for Android's CookieManager and CookieSyncManager (Android.Webkit): the web views' cookie
// jar. A cookie set for a URL goes to its domain attribute (or the URL's host) and path, and is
// given back for the URLs of that domain and path.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;

namespace Android.Webkit
{
    public class CookieManager : Java.Lang.Object
    {
        private readonly List<string[]> _cookies = new List<string[]>();
        private bool _accept = true;

        private CookieManager()
        {
        }

        public static CookieManager Instance { get; } = new CookieManager();

        public void SetAcceptCookie(bool accept)
        {
            _accept = accept;
        }

        public void SetCookie(string url, string value)
        {
            if (!_accept)
            {
                return;
            }
            var parts = value.Split(';').Select(p => p.Trim()).Where(p => p.Length > 0).ToArray();
            string Attribute(string name) => parts.Skip(1).Where(p => p.StartsWith(name + "=", StringComparison.OrdinalIgnoreCase)).Select(p => p.Substring(name.Length + 1)).FirstOrDefault();
            var domain = Attribute("domain");
            // Expires and Max-Age are not read, so a cookie stays until it is replaced or cleared;
            // Android drops expired cookies.
            var cookie = new[] {parts[0], string.IsNullOrEmpty(domain) ? new Uri(url).Host : domain.TrimStart('.'), Attribute("path") ?? "/"};
            lock (_cookies)
            {
                _cookies.RemoveAll(c => c[0].Split('=')[0] == cookie[0].Split('=')[0] && c[1] == cookie[1] && c[2] == cookie[2]);
                _cookies.Add(cookie);
            }
        }

        public string GetCookie(string url)
        {
            var uri = new Uri(url);
            lock (_cookies)
            {
                // A cookie set without a domain attribute also goes to subdomains of its host
                // here; Android gives such a cookie only to that exact host.
                var matching = _cookies.Where(c => (uri.Host == c[1] || uri.Host.EndsWith("." + c[1])) && uri.AbsolutePath.StartsWith(c[2])).Select(c => c[0]).ToArray();
                return matching.Length == 0 ? null : string.Join("; ", matching);
            }
        }

        public void RemoveAllCookie()
        {
            lock (_cookies)
            {
                _cookies.Clear();
            }
        }
    }

    public class CookieSyncManager : Java.Lang.Object
    {
        private CookieSyncManager()
        {
        }

        public static CookieSyncManager Instance { get; private set; }

        public static CookieSyncManager CreateInstance(Context context)
        {
            return Instance ?? (Instance = new CookieSyncManager());
        }

        public void StartSync()
        {
        }
    }
}
