using Client.Core.Portable.Enums;

namespace Client.Core.Portable.Models
{
    public class BundleRequest
    {
        /// <summary>
        /// Path of a local bundle file
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// Path of a file inside the bundle
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// URI of the bundle without the file path
        /// </summary>
        public string BaseUri { get; set; }

        public BundleSourceType SourceType { get; set; }
        public string ContentItemId { get; set; }
        public string BundleId { get; set; }
        public string ContentItemTitle { get; set; }
        public string CryptorType { get; set; }
        public string KeyProviderType { get; set; }
        public string AttributeSerializerType { get; set; }
    }
}
