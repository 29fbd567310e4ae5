/*
 * BaseException whose code always comes from the caller, optionally together with the inner
 * exception that caused it; unlike HttpException it has no default code.
 */
using System;
using Portable.Core.Exceptions;

namespace Client.Core.Portable.Exceptions
{
    public class RequestException : BaseException
    {
        public RequestException(string code) : base(code)
        {
        }

        public RequestException(string code, Exception innerException) : base(code, innerException)
        {
        }
    }
}
