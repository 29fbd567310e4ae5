/*
 * Plain exception signalling an invalid bundle source type, with optional message text.
 */
using System;

namespace Client.Core.Portable.Exceptions
{
    public class InvalidBundleSourceTypeException : Exception
    {       
        public InvalidBundleSourceTypeException() { }
        public InvalidBundleSourceTypeException(string message) : base(message) { }

    }
}
