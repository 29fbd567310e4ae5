/*
 * Reads and changes proxy settings through the REST service. Both calls use the api/config/proxy
 * path, built with no query values. Get fetches the current settings, and Set posts new ones and
 * returns the settings the service sends back.
 */
using System.Threading.Tasks;

using Client.DataProviders.Portable.Interfaces;

using Newtonsoft.Json;

using Portable.Core.Models;

namespace Client.DataProviders.Portable.Classes.RestApi
{
	public class RestApiProxyProvider : IProxyProvider
	{
		private readonly IRestApi _restApi;

		public RestApiProxyProvider(IRestApi restApi)
		{
			_restApi = restApi;
		}

		public async Task<ProxySettings> Get()
		{
			return await _restApi.Get<ProxySettings>(_restApi.Url("api/config/proxy", new { }));
		}

		public async Task<ProxySettings> Set(ProxyType type, string hostname, int port, string username, string password)
		{
			// Anonymous members keep their parameter names, so the posted properties are type,
			// hostname, port, username and password.
			return await _restApi.Post<ProxySettings>(_restApi.Url("api/config/proxy", new { }),
				new
				{
					type,
					hostname,
					port,
					username,
					password
				});
		}
	}
}
