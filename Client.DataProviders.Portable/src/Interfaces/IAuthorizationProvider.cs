namespace Client.DataProviders.Portable.Interfaces
{
    using System.Threading.Tasks;
    using global::Portable.Core.Models;

    /// <summary>
    /// The AuthorizationProvider interface.
    /// </summary>
    public interface IAuthorizationProvider
    {
        /// <summary>
        /// The authorize.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task<AuthorizationResponse> Authorize(AuthorizationRequest request);

        /// <summary>
        /// The authorize.
        /// </summary>
        /// <param name="token">
        /// The token.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task Authorize(string token);

        /// <summary>
        /// The logout.
        /// </summary>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task Logout();

        /// <summary>
        /// Gets the profile.
        /// </summary>
        Profile Profile { get; }

        /// <summary>
        /// Gets a value indicating whether is authorized.
        /// </summary>
        bool IsAuthorized { get; }
    }
}
