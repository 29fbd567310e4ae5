using System.Collections;
using System.Collections.Generic;

namespace Client.Standalone.DataProviders.Portable.Models
{
    public class V10ContentItem
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public bool IsDemo { get; set; }

        public string PublishingHouse { get; set; }

        public string CoverUrl { get; set; }

        public List<V10Author> Authors { get; set; }

        public List<DictionaryEntry> Classificators { get; set; }
    }
}
