/*
 * One disposable handle giving a bundle's files, file names, properties, info and file properties.
 */
using System;

namespace Client.BundleServices.Portable.Interfaces
{
    public interface IBundleSource : IBundleFileSource, IBundleFileNameProvider, IBundlePropertiesSource, IBundleInfoSource,
        IBundleFilePropertiesSource, IDisposable
    {
    }
}
