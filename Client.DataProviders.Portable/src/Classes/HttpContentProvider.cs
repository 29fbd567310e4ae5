/*
 * Serves web content through one HttpClient shared by all calls: ReadContent streams the body of a
 * URI, while the type and size queries answer without sending any request, reporting every URI as
 * HTML and its size as unknown.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

using Client.Core.Portable.Interfaces;

using Newtonsoft.Json;

namespace Client.DataProviders.Portable.Classes
{
	/// <summary>
	/// Implementation provider for HTTP
	/// </summary>
    public class HttpContentProvider : IHttpContentReader, IHttpMimeTypeProvider, IMimeTypeProvider
	{
		protected HttpClient HttpClient { get; set; }

		public HttpContentProvider()
		{
			HttpClient = new HttpClient();
		}

		public virtual async Task<string> GetMimeType(string uri)
		{
			return "text/html";
		}

		public virtual async Task<Stream> ReadContent(string uri)
		{
			return await HttpClient.GetStreamAsync(uri);
		}

		public async Task<int> ReadContentSize(string uri)
		{
			await Task.Delay(0);	//not for HTTP

			// -1 signals that the size is unknown, because no request is made to learn it.
			return -1;
		}
	}
}
