namespace Client.DataProviders.Portable.Interfaces
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using global::Portable.Core.Models;

    /// <summary>
    /// The BundleProvider interface.
    /// </summary>
    public interface IBundleProvider
    {
        /// <summary>
        /// The get.
        /// </summary>
        /// <param name="catalogId">
        /// The catalog id.
        /// </param>
        /// <returns>
        /// A <see cref="Task"/>.
        /// </returns>
        Task<List<BundleVersionInfo>> Get(string catalogId);

        /// <summary>
        /// The get.
        /// </summary>
        /// <param name="catalogId">The catalog id.</param>
        /// <param name="bundleId">The bundle id.</param>
        /// <returns>The <see cref="Task"/>.</returns>
        Task<byte[]> GetInfo(string catalogId, string bundleId);

        /// <summary>
        /// The get.
        /// </summary>
        /// <param name="catalogId">
        /// The catalog id.
        /// </param>
        /// <param name="bundleId">The bundle id.</param>
        /// <returns>
        /// A <see cref="Task"/>.
        /// </returns>
        Task<BundleVersionInfo> Get(string catalogId, string bundleId);

        /// <summary>
        /// The get signatures.
        /// </summary>
        /// <param name="catalogId">The catalog id.</param>
        /// <param name="bundleId">The bundle id.</param>
        /// <returns>The <see cref="Task"/>.</returns>
        Task<IList<BundleVersionSignature>> GetSignatures(string catalogId, string bundleId);

        /// <summary>
        /// The get signature.
        /// </summary>
        /// <param name="catalogId">The catalog id.</param>
        /// <param name="bundleId">The bundle id.</param>
        /// <param name="deviceSerialNumber">The device serial number.</param>
        /// <returns>The <see cref="Task"/>.</returns>
        Task<BundleVersionSignature> GetSignature(string catalogId, string bundleId, string deviceSerialNumber);

        /// <summary>
        /// The get latest.
        /// </summary>
        /// <param name="catalogId">The catalog id.</param>
        /// <returns>The <see cref="Task"/>.</returns>
        Task<BundleVersionInfo> GetLatest(string catalogId);
    }
}
