/*
 * Serves file URIs: each URI becomes a local path, IFileManager opens it, and the title is the
 * last part of the path.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Client.Core.Portable.Interfaces;

namespace Client.Core.Portable.Classes
{
    /// <summary>
    /// Reads the content and the title (the file name) of a file URI
    /// </summary>
    public class FileContentProvider : IFileContentReader, IFileTitleProvider
    {
        private readonly IFileManager _fileManager;

        public FileContentProvider(IFileManager fileManager)
        {
            _fileManager = fileManager;
        }

        public async Task<Stream> ReadContent(string uri)
        {
            return _fileManager.Read(LocalPath(uri));
        }

        public async Task<int> ReadContentSize(string uri)
        {
            // The stream is opened only for its Length, then disposed.
            using (var stream = _fileManager.Read(LocalPath(uri)))
            {
                return (int) stream.Length;
            }
        }

        public async Task<string> GetTitle(string uri)
        {
            return Path.GetFileName(LocalPath(uri));
        }

        private static string LocalPath(string uri)
        {
            return new Uri(uri).LocalPath;
        }
    }
}
