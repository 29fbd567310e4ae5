/*
 * Maps a stream of local bundle content to a BundleSourceType.
 */
using System.IO;
using Client.Core.Portable.Enums;

namespace Client.BundleServices.Portable.Interfaces
{
    public interface ILocalBundleSourceTypeResolver
    {
        BundleSourceType Resolve(Stream stream);
    }
}
