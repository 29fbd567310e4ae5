/*
 * Completes a bundle request by settling its source type and then choosing the cryptor, key
 * provider and attribute serializer type names from it. For any request whose type is not Service,
 * the source type is found by reading the header of the file at request.Path.
 */
using Client.BundleServices.Portable.Interfaces;
using Client.Core.Portable.Enums;
using Client.Core.Portable.Interfaces;
using Client.Core.Portable.Models;

namespace Client.BundleServices.Portable.Classes
{
    public class DefaultBundleRequestHandler : IBundleRequestHandler
    {
        private readonly ILocalBundleSourceTypeResolver _localBundleSourceTypeResolver;
        private readonly IFileManager _fileManager;

        public DefaultBundleRequestHandler(ILocalBundleSourceTypeResolver localBundleSourceTypeResolver, IFileManager fileManager)
        {
            _localBundleSourceTypeResolver = localBundleSourceTypeResolver;
            _fileManager = fileManager;
        }

        public BundleRequest Handle(BundleRequest request)
        {
            // Any type other than Service is overwritten by the header check, even one that was
            // already set. The stream is disposed as soon as the type is read.
            if (request.SourceType != BundleSourceType.Service)
            {
                using (var stream = _fileManager.Read(request.Path))
                {
                    request.SourceType = _localBundleSourceTypeResolver.Resolve(stream);
                }
            }
            // A source type that is not listed here leaves the three type names as they were.
            // Example: a local file that starts with PK resolves to Zip2 and gets NULL cryptor and
            // key provider types with JSON attributes.
            switch (request.SourceType)
            {
                case BundleSourceType.Pelteno:
                case BundleSourceType.Service:
                    request.CryptorType = "AES";
                    request.KeyProviderType = "SOFTWARE";
                    request.AttributeSerializerType = "JSON";
                    break;
                case BundleSourceType.Zip:
                case BundleSourceType.Zip2:
                    request.CryptorType = "NULL";
                    request.KeyProviderType = "NULL";
                    request.AttributeSerializerType = "JSON";
                    break;
            }
            // The same instance passed in is changed in place and returned.
            return request;
        }
    }
}
