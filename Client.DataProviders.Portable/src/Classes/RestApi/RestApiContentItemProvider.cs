/*
 * Reads catalog items over a REST API through an injected IRestApi: one call fetches every item
 * and the other fetches one by id, and both are virtual so a subclass can override them.
 */
using Client.DataProviders.Portable.Interfaces;
using Portable.Core.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Client.DataProviders.Portable.Classes.RestApi
{
    public class RestApiContentItemProvider : IContentItemProvider
    {
        private readonly IRestApi _restApi;

        public RestApiContentItemProvider(IRestApi restApi)
        {
            _restApi = restApi;
        }

        public virtual async Task<IEnumerable<ContentItem>> Get()
        {
            // This path has no placeholders, so it goes to Get without passing through Url.
            return await _restApi.Get<List<ContentItem>>("api/catalog");
        }

        public virtual async Task<ContentItem> Get(string catalogId)
        {
            return await _restApi.Get<ContentItem>(_restApi.Url("api/catalog/{catalogId}", new { catalogId = catalogId }));
        }
    }
}
