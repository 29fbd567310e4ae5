namespace Client.DataProviders.Portable.Interfaces
{
    using System.Collections.Generic;
    using System.Threading.Tasks;

    using global::Portable.Core.Models;

    /// <summary>
    /// The user subscriptions provider.
    /// </summary>
    public interface ISubscriptionProvider
    {
        /// <summary>
        /// The get.
        /// </summary>
        /// <returns>The <see cref="Task"/>.</returns>
        Task<List<Subscription>> Get();

        /// <summary>
        /// Get subscription DTO.
        /// </summary>
        /// <param name="subscriptionId">Subscription identifier.</param>
        /// <returns>Subscription model.</returns>
        Task<Subscription> Get(string subscriptionId);

        /// <summary>
        /// The get all software keys.
        /// </summary>
        /// <param name="subscriptionId">The subscription id.</param>
        /// <returns>The <see cref="Task"/>.</returns>
        Task<IEnumerable<SoftwareKeyInfo>> GetSoftwareKeys(string subscriptionId);

        /// <summary>
        /// The me software key info.
        /// </summary>
        /// <param name="subscriptionId">The subscription id.</param>
        /// <param name="keyId">The key id.</param>
        /// <returns>The <see cref="Task"/>.</returns>
        Task<SoftwareKeyInfo> GetSoftwareKey(string subscriptionId, string keyId);

        /// <summary>
        /// The me software key data.
        /// </summary>
        /// <param name="subscriptionId">The subscription id.</param>
        /// <param name="keyId">The key id.</param>
        /// <returns>The <see cref="Task"/>.</returns>
        Task<SoftwareKeyData> GetSoftwareKeyData(string subscriptionId, string keyId);
    }
}
