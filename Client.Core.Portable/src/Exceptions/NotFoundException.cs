using System;
using Portable.Core.Exceptions;
using Portable.Localization;

namespace Client.Core.Portable.Exceptions
{
    /// <summary>
    /// Nothing of the type was found for the data (a local bundle of no known format).
    /// </summary>
    public class NotFoundException : BaseException
    {
        public NotFoundException(Type type) : base(ErrorCodes.CouldNotResolveLocalBundleSourceType)
        {
            Additional = type.Name;
        }
    }
}
