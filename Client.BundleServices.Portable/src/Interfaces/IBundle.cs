/*
 * Contract for an opened bundle. It covers file reading, the start file name, titles and file
 * sizes, plus the request, serializer, source, key provider and decryptor it was built from.
 * Disposing it ends its use.
 */
using Client.Core.Portable.Models;
using Client.Security.Portable.Interfaces;
using System;

namespace Client.BundleServices.Portable.Interfaces
{
    public interface IBundle :
        IBundleFileSource,
        IBundleStartFileNameSource,
        IBundleTitleSource,
        IBundleFileTitleSource,
        IBundleFileSizeSource,
        IDisposable
    {
        BundleRequest Request { get; }

        IAttributeSerializer AttributeSerializer { get; }

        IBundleSource Source { get; }

        IKeyProvider KeyProvider { get; }

        IDecryptor Decryptor { get; }
    }
}
