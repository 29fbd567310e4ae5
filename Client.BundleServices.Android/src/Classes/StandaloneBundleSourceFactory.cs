/*
 * Chooses the bundle source from the request's source type, each reading from request.Path:
 * Pelteno gives a PeltenoBundleSource, Zip2 a ZipBundleSource.
 */
using Client.BundleServices.Portable.Interfaces;
using Client.Core.Portable.Enums;
using Client.Core.Portable.Exceptions;
using Client.Core.Portable.Interfaces;
using Client.Core.Portable.Models;

namespace Client.BundleServices.Android.Classes
{
    public class StandaloneBundleSourceFactory : IBundleSourceFactory
    {
        public IBundleSource Create(BundleRequest request)
        {
            switch (request.SourceType)
            {
                case BundleSourceType.Pelteno:
                    return new PeltenoBundleSource(request.Path);
                case BundleSourceType.Zip2:
                    return new Client.BundleServices.Classes.ZipBundleSource(request.Path);
                // Any other source type value throws InvalidBundleSourceTypeException.
                default:
                    throw new InvalidBundleSourceTypeException();
            }
        }
    }
}
