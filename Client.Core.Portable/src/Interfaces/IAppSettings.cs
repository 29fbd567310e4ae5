namespace Client.Core.Portable.Interfaces
{
    public interface IAppSettings
    {
        string ServiceUri { get; }

        /// <summary>
        /// Timeout of a server request, in seconds
        /// </summary>
        int RequestTimeout { get; }

        /// <summary>
        /// Token address of the password grant (sign-in)
        /// </summary>
        string AuthUri { get; }

        /// <summary>
        /// Sign-on address of the web store
        /// </summary>
        string SiteAuthUri { get; }

        /// <summary>
        /// Identity service of the OAuth2 code flow (sign-in page and token exchange)
        /// </summary>
        string IdServiceUri { get; }
    }
}
