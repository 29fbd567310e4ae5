namespace Client.DataProviders.Portable.Interfaces
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using global::Portable.Core.Models;

    /// <summary>
    /// The ContentItemProvider interface.
    /// </summary>
    public interface IContentItemProvider
    {
        /// <summary>
        /// The get.
        /// </summary>
        /// <returns>
        /// A <see cref="List{ContentItem}"/>.
        /// </returns>
        Task<IEnumerable<ContentItem>> Get();

        /// <summary>
        /// The get.
        /// </summary>
        /// <param name="catalogId">
        /// The catalog id.
        /// </param>
        /// <returns>
        /// A <see cref="Task"/>.
        /// </returns>
        Task<ContentItem> Get(string catalogId);
    }
}
