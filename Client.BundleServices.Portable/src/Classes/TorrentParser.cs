/*
 * Decodes a bencoded torrent text into nested dictionaries, lists, longs and strings with the
 * recursive Read, then picks the bundle id and the first web seed out of the root dictionary.
 */
using System.Collections.Generic;
using System.Text;
using Client.Core.Portable.Interfaces;
using Client.Core.Portable.Models;

namespace Client.BundleServices.Portable.Classes
{
    /// <summary>
    /// Reads a bundle's torrent (bencoded): the bundle id is info.name, the direct address the web seed in url-list.
    /// </summary>
    public class TorrentParser : ITorrentParser
    {
        public TorrentParseResult GetDirectUrl(string torrent)
        {
            var index = 0;
            var root = (Dictionary<string, object>)Read(Encoding.UTF8.GetBytes(torrent), ref index);
            var info = (Dictionary<string, object>)root["info"];
            // url-list may be one string or a list of strings, of which the first is taken; a
            // missing key throws KeyNotFoundException.
            var urls = root["url-list"];

            return new TorrentParseResult
            {
                BundleId = (string)info["name"],
                Url = urls as string ?? (string)((List<object>)urls)[0]
            };
        }

        /// <summary>
        /// Reads one value at index and leaves index just past it: "i42e" gives 42 and moves 4
        /// bytes, "4:spam" gives "spam" and moves 6.
        /// </summary>
        private static object Read(byte[] data, ref int index)
        {
            switch ((char)data[index])
            {
                case 'd':
                    var dictionary = new Dictionary<string, object>();
                    for (index++; data[index] != 'e';)
                    {
                        var key = (string)Read(data, ref index);
                        // A repeated key keeps its last value.
                        dictionary[key] = Read(data, ref index);
                    }
                    index++;
                    return dictionary;

                case 'l':
                    var list = new List<object>();
                    for (index++; data[index] != 'e';)
                    {
                        list.Add(Read(data, ref index));
                    }
                    index++;
                    return list;

                case 'i':
                    var end = System.Array.IndexOf(data, (byte)'e', index);
                    var number = long.Parse(Encoding.UTF8.GetString(data, index + 1, end - index - 1));
                    index = end + 1;
                    return number;

                default:
                    var colon = System.Array.IndexOf(data, (byte)':', index);
                    // The length counts bytes of the UTF-8 text, which is why the input is turned
                    // into bytes first.
                    var length = int.Parse(Encoding.UTF8.GetString(data, index, colon - index));
                    index = colon + 1 + length;
                    return Encoding.UTF8.GetString(data, colon + 1, length);
            }
        }
    }
}
