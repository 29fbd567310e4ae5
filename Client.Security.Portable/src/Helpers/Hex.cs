/*
 * Converts between byte arrays and lowercase two-digit hex text; bytes 0x0A 0xFF give "0aff".
 */
using System;
using System.Linq;
using System.Text;

namespace Client.Security.Portable.Helpers
{
    public static class Hex
    {
        public static string BytesToHex(byte[] bytes)
        {
            var builder = new StringBuilder(bytes.Length * 2);
            foreach (byte b in bytes) builder.AppendFormat("{0:x2}", b);
            return builder.ToString();
        }

        public static byte[] HexToBytes(string hex)
        {
            // Each even index starts a pair; an odd length makes the last Substring throw, and
            // non-hex characters make Convert.ToByte throw.
            return Enumerable.Range(0, hex.Length)
                .Where(x => x % 2 == 0)
                .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                .ToArray();
        }
    }
}
