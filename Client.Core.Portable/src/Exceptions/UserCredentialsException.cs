/*
 * BaseException that requires both a caller-chosen error code and the inner exception it wraps.
 */
using System;
using Portable.Core.Exceptions;

namespace Client.Core.Portable.Exceptions
{
    public class UserCredentialsException : BaseException
    {
        public UserCredentialsException(string code, Exception innerException) : base(code, innerException)
        {
        }
    }
}
