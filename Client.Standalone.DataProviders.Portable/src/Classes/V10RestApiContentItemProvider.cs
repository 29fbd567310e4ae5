/*
 * Fetches one catalog item from a REST API by id and maps the returned record onto the shared
 * ContentItem model. The API client is injected once and reused for every lookup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Client.DataProviders.Portable.Interfaces;
using Client.Standalone.DataProviders.Portable.Interfaces;
using Client.Standalone.DataProviders.Portable.Models;
using Portable.Core.Models;

namespace Client.Standalone.DataProviders.Portable.Classes
{
    public class V10RestApiContentItemProvider : IContentItemProvider
    {
        private readonly IV10RestApi _restApi;

        public V10RestApiContentItemProvider(IV10RestApi restApi)
        {
            _restApi = restApi;
        }

        public Task<IEnumerable<ContentItem>> Get()
        {
            // Only lookup by catalog id is offered, so asking for the whole list throws
            // NotSupportedException.
            throw new NotSupportedException();
        }

        public virtual async Task<ContentItem> Get(string catalogId)
        {
            // The anonymous object's property name matches the {catalogId} placeholder in the path
            // template.
            var contentItem = await _restApi.Get<V10ContentItem>(
                "/1.0/catalog/list/{catalogId}.json",
                new
                {
                    catalogId = catalogId
                });

            return new ContentItem
            {
                Id = contentItem.Id,
                Title = contentItem.Name,
                IsDemo = contentItem.IsDemo,
                PublishingHouse = contentItem.PublishingHouse,
                CoverUrl = contentItem.CoverUrl,
                Authors = contentItem.Authors.Select(a => string.Format("{0} {1} {2}", a.FirstName, a.MiddleName, a.LastName)).ToArray(),
                Classificators = contentItem.Classificators.Select(x => new DictionaryEntry()).ToList()
            };
        }


    }
}
