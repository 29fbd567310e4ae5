namespace Client.DataProviders.Portable.Interfaces
{
    using System.Threading.Tasks;

    /// <summary>
    /// The SessionKeeper interface.
    /// </summary>
    public interface ISessionKeeper
    {
        /// <summary>
        /// The TryAuthorize.
        /// </summary>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task TryAuthorize();
    }
}
