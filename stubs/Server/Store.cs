// Stand-in for the REST server's data: an in-memory store seeded from a JSON file (see
// seed/seed.json), with the tokens, refresh tokens and sign-in codes that the server has issued.
// The routes read and change it under one lock, so nothing of it is kept between runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Client.Server
{
    public class Store
    {
        private readonly Dictionary<string, Tuple<string, DateTime>> _tokens = new Dictionary<string, Tuple<string, DateTime>>();
        private readonly Dictionary<string, string> _refreshTokens = new Dictionary<string, string>();
        private readonly Dictionary<string, string> _codes = new Dictionary<string, string>();
        private readonly Dictionary<string, byte[]> _bundleFiles = new Dictionary<string, byte[]>();

        public Store(string seedPath)
        {
            Folder = Path.GetDirectoryName(Path.GetFullPath(seedPath));
            Data = JObject.Parse(File.ReadAllText(seedPath));
        }

        /// <summary>The seed's folder; bundle and cover paths in the seed are relative to it.</summary>
        public string Folder { get; private set; }

        /// <summary>All the data, in the seed's shape; lists are named as in the seed.</summary>
        public JObject Data { get; private set; }

        public int TokenLifetime => (int?)Data["TokenLifetime"] ?? 3600;

        public static long Now => DateTimeOffset.UtcNow.ToUnixTimeSeconds();

        public JArray List(string name)
        {
            if (!(Data[name] is JArray list))
            {
                Data[name] = list = new JArray();
            }
            return list;
        }

        public IEnumerable<JObject> Items(string name) => List(name).Children<JObject>();

        public JObject Find(string name, string id) => Find(List(name), id);

        public static JObject Find(JArray list, string id) => list.Children<JObject>().FirstOrDefault(o => (string)o["Id"] == id);

        public static string NewId(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 12);

        public JObject SignIn(string login, string password)
        {
            var user = Items("Users").FirstOrDefault(u => (string)u["Login"] == login);
            return user != null && (string)user["Password"] == password ? user : null;
        }

        public string IssueToken(JObject user)
        {
            var token = Guid.NewGuid().ToString("N");
            _tokens[token] = Tuple.Create((string)user["Id"], DateTime.UtcNow.AddSeconds(TokenLifetime));
            return token;
        }

        public string IssueRefreshToken(JObject user) => Issue(_refreshTokens, user);

        public string IssueCode(JObject user) => Issue(_codes, user);

        private static string Issue(Dictionary<string, string> issued, JObject user)
        {
            var value = Guid.NewGuid().ToString("N");
            issued[value] = (string)user["Id"];
            return value;
        }

        /// <summary>The user whom an unexpired token was issued to, or null.</summary>
        public JObject UserOfToken(string token)
        {
            return token != null && _tokens.TryGetValue(token, out var issued) && issued.Item2 > DateTime.UtcNow
                ? Find("Users", issued.Item1)
                : null;
        }

        /// <summary>The user of a refresh token, or of a sign-in code, which is used up.</summary>
        public JObject Redeem(string code, bool isRefreshToken)
        {
            var issued = isRefreshToken ? _refreshTokens : _codes;
            if (code == null || !issued.TryGetValue(code, out var userId))
            {
                return null;
            }
            if (!isRefreshToken)
            {
                issued.Remove(code);
            }
            return Find("Users", userId);
        }

        /// <summary>
        /// The bundle's zip bytes. Its Path in the seed names a zip file, or a folder laid out as a
        /// bundle (data/..., meta/...), which is zipped here.
        /// </summary>
        public byte[] BundleFile(JObject bundle)
        {
            var path = (string)bundle["Path"];
            if (path == null)
            {
                return null;
            }
            path = Path.Combine(Folder, path);
            if (!_bundleFiles.TryGetValue(path, out var bytes))
            {
                if (Directory.Exists(path))
                {
                    var zip = new MemoryStream();
                    ZipFile.CreateFromDirectory(path, zip);
                    bytes = zip.ToArray();
                }
                else
                {
                    bytes = File.Exists(path) ? File.ReadAllBytes(path) : null;
                }
                _bundleFiles[path] = bytes;
            }
            return bytes;
        }
    }
}
