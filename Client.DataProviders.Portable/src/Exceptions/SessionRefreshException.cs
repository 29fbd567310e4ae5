namespace Client.DataProviders.Portable.Exceptions
{
    using System;

    /// <summary>
    /// The session refresh exception.
    /// </summary>
    public class SessionRefreshException : Exception
    {
        /// <summary>
        /// The default message.
        /// </summary>
        public static string DefaultMessage = "Session cannot be refreshed.";

        /// <summary>
        /// Initializes a new instance of the <see cref="SessionRefreshException"/> class.
        /// </summary>
        /// <param name="innerException">
        /// The inner exception.
        /// </param>
        public SessionRefreshException(Exception innerException)
            : base(DefaultMessage, innerException)
        {
        }
    }
}
