/*
 * Declares access to bundle content. Signature data is fetched either by hash, device and lease
 * tickets, device serial and catalog id, or by subscription, lease, content item and Version. It
 * also covers torrent data and an item's file versions.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Client.Standalone.DataProviders.Portable.Models;

namespace Client.Standalone.DataProviders.Portable.Interfaces
{
    public interface IV10RestApiBundleProvider
    {
        Task<byte[]> GetSignatureData(string hash, string deviceTicket, string leaseTicket, string deviceSn,
            string catalogId);

        Task<byte[]> GetSignatureData(string subscriptionId, string leaseId, string contentItemId, Version version);

        Task<byte[]> GetTorrentData(string subscriptionId, string leaseId, string contentItemId, Version version);

        Task<IEnumerable<V10FileVersion>> GetVersions(string subscriptionId, string leaseId, string contentItemId);
    }
}
