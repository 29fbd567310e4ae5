namespace Client.DataProviders.Portable.Interfaces
{
    using System.Collections.Generic;
    using System.Threading.Tasks;

    /// <summary>
    /// The BundleFileProvider interface.
    /// </summary>
    public interface IBundleFileProvider
    {
        /// <summary>
        /// The get files.
        /// </summary>
        /// <param name="catalogId">
        /// The catalog id.
        /// </param>
        /// <param name="bundleId">
        /// The bundle id.
        /// </param>
        /// <returns>
        /// A <see cref="List{String}"/>.
        /// </returns>
        /// <exception cref="AuthorizationException">
        /// </exception>
        Task<List<string>> GetFiles(string catalogId, string bundleId);

        /// <summary>
        /// The get file data.
        /// </summary>
        /// <param name="catalogId">
        /// The catalog id.
        /// </param>
        /// <param name="bundleId">
        /// The bundle id.
        /// </param>
        /// <param name="pathToFile">
        /// The path to file.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        /// <exception cref="AuthorizationException">
        /// </exception>
        Task<byte[]> GetFileData(string catalogId, string bundleId, string pathToFile);

        /// <summary>
        /// The get file info.
        /// </summary>
        /// <param name="catalogId">
        /// The catalog id.
        /// </param>
        /// <param name="bundleId">
        /// The bundle id.
        /// </param>
        /// <param name="pathToFile">
        /// The path to file.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        /// <exception cref="AuthorizationException">
        /// </exception>
        Task<byte[]> GetFileInfo(string catalogId, string bundleId, string pathToFile);
    }
}
