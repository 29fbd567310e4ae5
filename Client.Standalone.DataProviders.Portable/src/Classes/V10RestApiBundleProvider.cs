/*
 * Calls version 1.0 REST endpoints for bundle signatures, torrent data and file-version lists.
 * Each call passes a route template plus an anonymous object whose property names fill its
 * placeholders. The signature and torrent methods decode base64 fields from a string dictionary
 * reply. A missing "signature" key raises HttpNotFoundException in the hash-based overload, while
 * the lease-based signature and torrent methods return null instead.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Client.Core.Portable.Exceptions;
using Client.Standalone.DataProviders.Portable.Interfaces;
using Client.Standalone.DataProviders.Portable.Models;

namespace Client.Standalone.DataProviders.Portable.Classes
{
	public class V10RestApiBundleProvider : IV10RestApiBundleProvider
	{
		private readonly IV10RestApi _restApi;

		public V10RestApiBundleProvider(IV10RestApi restApi)
		{
			_restApi = restApi;
		}

		public async Task<byte[]> GetSignatureData(string hash, string deviceTicket, string leaseTicket, string deviceSn, string catalogId)
		{
			// The first anonymous object fills {hash}. The second carries the tickets, device
			// serial number and catalog id sent with the post.
			var data = await _restApi.Post<Dictionary<string, string>>
			(
				"1.0/providers/bundles/{hash}/create_signature.json",
				new
				{
					hash
				},
				new
				{
					deviceTicket,
					leaseTicket,
					deviceSn,
					catalogId
				}
			);
			
			if (data.ContainsKey("signature"))
			{
				var encodedSignature = data["signature"];
				var signature = Convert.FromBase64String(encodedSignature);
				return signature;
			}
			else
			{
				throw new HttpNotFoundException();
			}
		}

		public async Task<byte[]> GetSignatureData(string subscriptionId, string leaseId, string contentItemId, Version version)
		{
			var data = await _restApi.Get<Dictionary<string, string>>
			(
				"1.0/subscriptions/{subscriptionId}/leases/{leaseId}/file_versions/{major}-{minor}/signature.json",
				new
				{
					subscriptionId,
					leaseId,
					major = version.Major,
					minor = version.Minor
				}
			);

			// When the reply has no "signature" key, the method returns null rather than throwing,
			// so callers must handle a null result.
			byte[] signature = null;
			if (data.ContainsKey("signature"))
			{
				signature = Convert.FromBase64String(data["signature"]);
			}
			return signature;
		}

		public async Task<byte[]> GetTorrentData(string subscriptionId, string leaseId, string contentItemId, Version version)
		{
			var data = await _restApi.Get<Dictionary<string, string>>
				(
					"1.0/subscriptions/{subscriptionId}/leases/{leaseId}/file_versions/{major}-{minor}/torrent.json",
					new
				{
					subscriptionId,
					leaseId,
					major = version.Major,
					minor = version.Minor
				}
				);

			byte[] torrent = null;
			// When the reply has no "torrent" key, the method returns null, matching the
			// lease-based signature lookup.
			if (data.ContainsKey("torrent"))
			{
				torrent = Convert.FromBase64String(data["torrent"]);
			}
			return torrent;
		}

		public async Task<IEnumerable<V10FileVersion>> GetVersions(string subscriptionId, string leaseId, string contentItemId)
		{
			var versions = await _restApi.Get<List<V10FileVersion>>
				(
					"1.0/subscriptions/{subscriptionId}/leases/{leaseId}/file_versions/list.json",
				new
				{
					subscriptionId,
					leaseId
				}, null, true, "versions"
				);
			return versions;
		}
	}
}
