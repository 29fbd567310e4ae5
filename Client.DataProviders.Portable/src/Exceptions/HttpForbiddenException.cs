namespace Client.DataProviders.Portable.Exceptions
{
    using Client.Core.Portable.Exceptions;
    using global::Portable.Localization;

    /// <summary>The http forbidden exception.</summary>
    public class HttpForbiddenException : HttpException
    {
        /// <summary>Initializes a new instance of the <see cref="HttpForbiddenException"/> class.</summary>
        public HttpForbiddenException()
            : base(ErrorCodes.HttpErrorForbidden)
        {
        }
    }
}
