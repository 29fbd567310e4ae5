/*
 * Exception that passes its code string to the base class as the message and also keeps it in
 * Code; Additional stays null unless a subclass sets it.
 */
using System;

namespace Portable.Core.Exceptions
{
    public class BaseException : Exception
    {
        public BaseException(string code) : base(code)
        {
            Code = code;
        }

        public BaseException(string code, Exception innerException) : base(code, innerException)
        {
            Code = code;
        }

        public string Code { get; private set; }

        public string Additional { get; protected set; }
    }
}
