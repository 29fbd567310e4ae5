/*
 * Exception for an invalid request; it offers only a parameterless constructor.
 */
using System;

namespace Client.Core.Portable.Exceptions
{
    public class InvalidRequestException : Exception
    {
        public InvalidRequestException()
            : base()
        {

        }
    }
}
