/*
 * Identifies a local bundle's format from the first bytes of its stream by matching them against
 * known text headers. The stream is rewound for the next reader, and an unmatched header raises
 * NotFoundException.
 */
using Client.BundleServices.Portable.Interfaces;
using Client.Core.Portable.Enums;
using Client.Core.Portable.Exceptions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Client.BundleServices.Portable.Classes
{
    public class LocalBundleSourceTypeResolver : ILocalBundleSourceTypeResolver
    {
        public LocalBundleSourceTypeResolver()
        {
            _fileHeadersDictionary = new Dictionary<String, BundleSourceType>
                {
                    { "PK", BundleSourceType.Zip2 },
                    { "PELTENO", BundleSourceType.Pelteno },
                };
        }

        private readonly Dictionary<String, BundleSourceType> _fileHeadersDictionary;

        public BundleSourceType Resolve(Stream stream)
        {
            // The buffer holds as many bytes as the longest header (7, for PELTENO), so one read
            // covers every known prefix.
            var headerMaxLength = _fileHeadersDictionary.Keys.Max(header => header.Length);

            var buffer = new byte[headerMaxLength];
            // Read may return fewer bytes than asked. Unfilled slots stay zero, so a short file
            // can still match PK but cannot match PELTENO.
            stream.Read(buffer, 0, headerMaxLength);
            // Rewinding needs a seekable stream. It lets the caller read the file again from its
            // first byte.
            stream.Seek(0, SeekOrigin.Begin);

            var header = Encoding.UTF8.GetString(buffer, 0, headerMaxLength);

            // Neither header is a prefix of the other, so the order in which the dictionary is
            // checked does not change the result.
            foreach (var keyValue in _fileHeadersDictionary)
            {
                if (header.StartsWith(keyValue.Key))
                {
                    return keyValue.Value;
                }
            }

            throw new NotFoundException(typeof(BundleSourceType));
        }
    }
}
