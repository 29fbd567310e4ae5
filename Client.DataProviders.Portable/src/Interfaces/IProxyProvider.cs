namespace Client.DataProviders.Portable.Interfaces
{
    using System.Threading.Tasks;
    using global::Portable.Core.Models;

    /// <summary>
    /// The ProxyProvider interface.
    /// </summary>
    public interface IProxyProvider
    {
        /// <summary>
        /// The get.
        /// </summary>
        /// <returns>
        /// A <see cref="Task"/>.
        /// </returns>
        Task<ProxySettings> Get();

        /// <summary>
        /// The set.
        /// </summary>
        /// <param name="type">
        /// The type.
        /// </param>
        /// <param name="hostname">
        /// The hostname.
        /// </param>
        /// <param name="port">
        /// The port.
        /// </param>
        /// <param name="login">
        /// The login.
        /// </param>
        /// <param name="password">
        /// The password.
        /// </param>
        /// <returns>
        /// The <see cref="ProxySettings"/>.
        /// </returns>
        Task<ProxySettings> Set(ProxyType type, string hostname, int port, string login, string password);
    }
}
