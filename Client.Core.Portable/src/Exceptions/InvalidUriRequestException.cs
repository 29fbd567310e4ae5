/*
 * Plain exception for an invalid URI request, optionally carrying a message text.
 */
using System;

namespace Client.Core.Portable.Exceptions
{
    public class InvalidUriRequestException : Exception
    {
        public InvalidUriRequestException() : base() { }

        public InvalidUriRequestException(string message) : base(message) { }

    }
}
