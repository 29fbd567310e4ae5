using System.IO;
using System.Threading.Tasks;

namespace Client.BundleServices.Portable.Interfaces
{
    public interface IBundleFileSource
    {
        /// <summary>
        /// Чтение данных файла из исходного пакета
        /// </summary>
        /// <param name="path">Относительный путь к файлу внутри пакета</param>
        Task<Stream> ReadFile(string path);
    }
}
