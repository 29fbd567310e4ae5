namespace Client.DataProviders.Portable.Interfaces
{
    using System.Collections.Generic;
    using System.Threading.Tasks;

    using global::Portable.Core.Models;

    /// <summary>
    /// The LeasesProvider interface.
    /// </summary>
    public interface ILeaseProvider
    {
        /// <summary>
        /// The get all Leases.
        /// </summary>
        /// <param name="subscriptionId">The subscription id.</param>
        /// <returns>
        /// A <see cref="Task"/>.
        /// </returns>
        Task<List<Lease>> Get(string subscriptionId);

        /// <summary>
        /// The get me Lease ticket.
        /// </summary>
        /// <param name="subscriptionId">The subscription Id.</param>
        /// <param name="leaseId">Device Id</param>
        /// <returns>
        /// A <see cref="Task"/>.
        /// </returns>
        Task<string> GetLeaseTicket(string subscriptionId, string leaseId);

        /// <summary>
        /// The get me Lease ticket.
        /// </summary>
        /// <param name="deviceSn">The device serial number</param>
        /// <returns>
        /// A <see cref="Task"/>.
        /// </returns>
        Task<string> GetDeviceTicket(string deviceSn);

        /// <summary>
        /// The get my Lease info.
        /// </summary>
        /// <param name="subscriptionId">The subscription id.</param>
        /// <param name="leaseId">The device id.</param>
        /// <returns>
        /// A <see cref="Task"/>.
        /// </returns>
        Task<Lease> Get(string subscriptionId, string leaseId);

        /// <summary>
        /// Set the device availability state
        /// </summary>
        /// <param name="subscriptionId">Id of current subscription.</param>
        /// <param name="leaseId">Device id.</param>
        /// <param name="state">The state.</param>
        /// <returns>
        /// A <see cref="Task" /> that represents Set the device availability state of the asynchronous operations.
        /// </returns>
        Task<Lease> SetLeaseAvailable(string subscriptionId, string leaseId, bool state);

        /// <summary>
        /// The get device license.
        /// </summary>
        /// <param name="subscriptionId">The subscription id.</param>
        /// <param name="leaseId">The device id.</param>
        /// <returns> The <see cref="Task" />.</returns>
        Task<LeaseLicense> GetLicense(string subscriptionId, string leaseId);

        /// <summary>
        /// Bind device to network key.
        /// </summary>
        /// <param name="subscriptionId">Id of current subscription.</param>
        /// <param name="leaseId">The device id.</param>
        /// <param name="keySn">The network key serial number.</param>
        /// <returns> The <see cref="Task" />.</returns>
        Task<LeaseBindInfo> Bind(string subscriptionId, string leaseId, string keySn);

        /// <summary>
        /// Unbind device from network key.
        /// </summary>
        /// <param name="subscriptionId">Id of current subscription.</param>
        /// <param name="leaseId">The device id.</param>
        /// <returns> The <see cref="Task" />.</returns>
        Task<string> Unbind(string subscriptionId, string leaseId);
    }
}
