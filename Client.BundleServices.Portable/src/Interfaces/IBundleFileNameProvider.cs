/*
 * Lists the names of the files in a bundle asynchronously. ServiceBundleSource exposes a
 * GetFileNames method of the same shape.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Client.BundleServices.Portable.Interfaces
{
    public interface IBundleFileNameProvider
    {
        /// <summary>
        /// Возвращает имена файлов
        /// </summary>
        Task<IEnumerable<string>> GetFileNames();
    }
}
