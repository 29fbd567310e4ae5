namespace Client.DataProviders.Portable.Interfaces
{
    using System.Net;
    using System.Threading.Tasks;

    /// <summary>
    /// The SiteAuthorizationProvider interface.
    /// </summary>
    public interface ISiteAuthorizationProvider
    {
        /// <summary>Gets the cookie container.</summary>
        CookieContainer CookieContainer { get; }

        /// <summary>
        /// Gets a value indicating whether is authorized on site.
        /// </summary>
        bool IsAuthorizedOnSite { get; }

        /// <summary>
        /// The authorize on site.
        /// </summary>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task AuthorizeOnSite();
    }
}
