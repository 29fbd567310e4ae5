using System.IO;

namespace Client.Core.Portable.Interfaces
{
    public interface IFileManager
    {
        void CreateDirectoryIfNotExists(string directoryPath);
        void Write(string filePath, Stream stream);
        void WriteAllText(string filePath, string text);
        Stream Read(string filePath);
        string ReadAllText(string filePath);
        void Delete(string filePath);
        bool Exists(string filePath);
    }
}
