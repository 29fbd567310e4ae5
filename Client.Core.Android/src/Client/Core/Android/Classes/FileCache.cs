/*
 * Saves and reads streams as files named under one folder fixed at construction, leaving the file
 * work to IFileManager; subclasses choose the folder.
 */
using System.IO;
using Client.Core.Portable.Interfaces;

namespace Client.Core.Android.Classes
{
    /// <summary>
    /// Files kept by name in one folder of the app.
    /// </summary>
    public abstract class FileCache
    {
        private readonly IFileManager _fileManager;
        private readonly string _directoryPath;

        protected FileCache(IFileManager fileManager, string directoryPath)
        {
            _fileManager = fileManager;
            _directoryPath = directoryPath;
        }

        public void Save(string name, Stream data)
        {
            // name should be relative, as Path.Combine drops the folder when name is rooted.
            _fileManager.Write(Path.Combine(_directoryPath, name), data);
        }

        public Stream Read(string name)
        {
            return _fileManager.Read(Path.Combine(_directoryPath, name));
        }
    }
}
