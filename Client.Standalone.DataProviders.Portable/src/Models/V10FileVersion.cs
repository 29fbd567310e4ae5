/*
 * Major and minor version with a hash; Version builds a System.Version from them, throwing if
 * either is negative.
 */
using System;

namespace Client.Standalone.DataProviders.Portable.Models
{
    public class V10FileVersion
    {
        public Version Version => new Version(VersionMajor, VersionMinor);

        public int VersionMajor { get; set; }

        public int VersionMinor { get; set; }

        public string Hash { get; set; }
    }
}
