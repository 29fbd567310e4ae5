/*
 * General HTTP error on top of BaseException, whose constructors accept an explicit code, an inner
 * exception, both, or neither, and fall back to ErrorCodes.HttpError when no code is passed. The
 * status-code constructor chains to the parameterless one and then fills Additional by formatting
 * the status into ErrorMessages.HttpErrorAdditionalTemplate.
 */
using System;
using System.Net;
using Portable.Core.Exceptions;
using Portable.Localization;

namespace Client.Core.Portable.Exceptions
{
    public class HttpException : BaseException
    {
        #region Constructors

        public HttpException(string code, Exception innerException) : base(code, innerException)
        {
        }

        public HttpException() : base(ErrorCodes.HttpError)
        {
        }

        public HttpException(Exception innerException) : base(ErrorCodes.HttpError, innerException)
        {
        }

        public HttpException(string code) : base(code)
        {
        }

        public HttpException(HttpStatusCode httpStatusCode) : this()
        {
            Additional = string.Format(ErrorMessages.HttpErrorAdditionalTemplate, httpStatusCode);
        }

        #endregion
    }
}
