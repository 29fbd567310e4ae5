/*
 * Plain exception for an invalid URI, built with or without a message.
 */
using System;

namespace Client.Core.Portable.Exceptions
{
    public class InvalidUriException : Exception 
    {
        public InvalidUriException() : base() { }

        public InvalidUriException(string message) : base(message) { }

    }
}
