/*
 * Holds descriptive fields for one content entry, such as its title, authors, publisher, year,
 * cover address and demo flag.
 */
using System.Collections;
using System.Collections.Generic;

namespace Portable.Core.Models
{
    public class ContentItem
    {
        public string Id { get; set; }

        public string Title { get; set; }

        public string[] Authors { get; set; }

        public string PublishingHouse { get; set; }

        public int Year { get; set; }

        public string CoverUrl { get; set; }

        public bool IsDemo { get; set; }

        /// <summary>
        /// Each DictionaryEntry has a non-generic object key and value, so readers must cast both.
        /// </summary>
        public List<DictionaryEntry> Classificators { get; set; }
    }
}
