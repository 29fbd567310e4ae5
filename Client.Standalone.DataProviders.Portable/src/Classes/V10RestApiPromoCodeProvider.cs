/*
 * Checks whether a promo code is activated by querying the 1.0 promo status endpoint, with the
 * access token attached to the request.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Client.Standalone.DataProviders.Portable.Interfaces;

namespace Client.Standalone.DataProviders.Portable.Classes
{
	public class V10RestApiPromoCodeProvider : IV10RestApiPromoCodeProvider
	{
		private readonly IV10RestApi _restApi;

		public V10RestApiPromoCodeProvider(IV10RestApi restApi)
		{
			_restApi = restApi;
		}

		public async Task<bool> Get(string promoCode)
		{
			var resultBody = await _restApi.Get<Dictionary<string, object>>("1.0/promo/status/{promoCode}.json", new {promoCode = promoCode}, withToken: true);
			// A missing "activate" key yields false. A present value is cast directly to bool.
			var activated = resultBody.ContainsKey("activate") && (bool)(resultBody["activate"]);
			return activated;
		}
	}
}
