/*
 * Implements IFileManager as thin wrappers over System.IO file and directory calls. Errors from
 * the underlying calls, such as a missing file on Read, propagate unchanged.
 */
using System.IO;
using Client.Core.Portable.Interfaces;

namespace Client.Core.Android.Classes
{
    public class FileManager: IFileManager
    {
        public void CreateDirectoryIfNotExists(string directoryPath)
        {
            if (!Directory.Exists(directoryPath))
            {
                Directory.CreateDirectory(directoryPath);
            }
        }

        public void Write(string filePath, Stream stream)
        {
            // File.Create truncates an existing file, and the copy starts from the input stream's
            // current position.
            using (var outputStream = File.Create(filePath))
            {
                stream.CopyTo(outputStream);
            }
        }

        public void WriteAllText(string filePath, string text)
        {
            File.WriteAllText(filePath, text);
        }

        public Stream Read(string filePath)
        {
            // The caller owns the returned stream and must dispose it.
            return File.OpenRead(filePath);
        }

        public string ReadAllText(string filePath)
        {
            return File.ReadAllText(filePath);
        }

        public void Delete(string filePath)
        {
            // File.Delete does nothing when the file is absent.
            File.Delete(filePath);
        }

        public bool Exists(string filePath)
        {
            return File.Exists(filePath);
        }
    }
}
