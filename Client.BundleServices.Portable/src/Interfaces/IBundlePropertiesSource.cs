using System.IO;
using System.Threading.Tasks;

namespace Client.BundleServices.Portable.Interfaces
{
    public interface IBundlePropertiesSource
    {
        /// <summary>
        /// Возвращает информацию о пакете
        /// </summary>
        Task<Stream> ReadProperties();
    }
}
