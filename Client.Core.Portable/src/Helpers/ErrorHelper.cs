/*
 * Turns any exception into a BaseException: one that already is a BaseException is returned as is,
 * keeping its own code.
 */
using System;
using Portable.Core.Exceptions;

namespace Client.Core.Portable.Helpers
{
    public static class ErrorHelper
    {
        public static Exception Convert(string code, Exception exception)
        {
            var baseException = exception as BaseException;

            // Any other exception is wrapped under the given code; a null argument also reaches
            // this branch and is wrapped as a null inner exception.
            if (baseException == null)
                return new BaseException(code, exception);

            return baseException;
        }
    }
}
