using System.IO;
using System.Threading.Tasks;

namespace Client.BundleServices.Portable.Interfaces
{
    public interface IBundleFilePropertiesSource
    {
        /// <summary>
        /// Возвращает информацию о файле
        /// </summary>
        /// <param name="filePath">Относительный путь к файлу в исходном пакете</param>
        Task<Stream> ReadFileProperties(string filePath);
    }
}
