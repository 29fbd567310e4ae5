namespace Client.DataProviders.Portable.Interfaces
{
    using System.Collections.Generic;
    using System.Threading.Tasks;

    using global::Portable.Core.Models;

    /// <summary>The ProfileProvider interface.</summary>
    public interface IProfileProvider
    {
        /// <summary>
        /// The get.
        /// </summary>
        /// <returns>The <see cref="Task"/>.</returns>
        Task<List<Profile>> Get();

        /// <summary>
        /// The get.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>The <see cref="Task"/>.</returns>
        Task<Profile> Get(string id);

        /// <summary>
        /// The create.
        /// </summary>
        /// <param name="login">The login.</param>
        /// <param name="password">The password.</param>
        /// <param name="authorizationInfo">The creation info.</param>
        /// <returns>The <see cref="Task"/>.</returns>
        Task<Profile> CreateWithPassword(string login, string password, AuthorizationInfo authorizationInfo);

        /// <summary>
        /// The delete.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>The <see cref="Task"/>.</returns>
        Task Delete(string id);
    }
}
