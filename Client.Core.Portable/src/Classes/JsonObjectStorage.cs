using Client.Core.Portable.Interfaces;
using Newtonsoft.Json;

namespace Client.Core.Portable.Classes
{
    /// <summary>
    /// Keeps objects as JSON files.
    /// </summary>
    public class JsonObjectStorage
    {
        private readonly IFileManager _fileManager;

        public JsonObjectStorage(IFileManager fileManager)
        {
            _fileManager = fileManager;
        }

        public T GetObject<T>(string path)
        {
            return JsonConvert.DeserializeObject<T>(_fileManager.ReadAllText(path));
        }

        /// <summary>
        /// The object kept in the file, or a new one when there is no file.
        /// </summary>
        public T GetOrCreateObject<T>(string path) where T : new()
        {
            return _fileManager.Exists(path) ? GetObject<T>(path) : new T();
        }

        public void SaveObject(string path, object value)
        {
            _fileManager.WriteAllText(path, JsonConvert.SerializeObject(value));
        }
    }
}
