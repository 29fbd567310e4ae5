/*
 * Reads bundle content from a zip archive opened at construction and held in `_zipFile` until
 * `Dispose` closes it. Bundle files live under the "data" prefix and the properties and info
 * documents under "meta". Each public read maps a "/"-prefixed relative path to an entry name,
 * then delegates to `ReadFileInternal`, or to `ReadFilePropertiesInternal`, which returns the
 * entry's extra field bytes. Reads after `Dispose` find no archive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using ICSharpCode.SharpZipLib.Zip;
using Client.BundleServices.Exceptions;
using Client.BundleServices.Portable.Interfaces;
using Client.Core.Portable.Helpers;
using Portable.Localization;

namespace Client.BundleServices.Classes
{
    public class ZipBundleSource : IBundleSource
    {
        public const string DataFolder = "data";
        public const string MetaFolder = "meta";
        public const string PropertiesFile = "/.bundleprops";
        public const string InfoFile = "/.bundleinfo";
        public const string SignatureFile = "/.signature";

        private ZipFile _zipFile;

        #region Initialize

        public ZipBundleSource(string fileName)
        {
            // `DefaultCodePage` is static, so this makes every `ZipFile` in the process decode
            // entry names as UTF-8, including this one opened next.
            ZipConstants.DefaultCodePage = Encoding.UTF8.CodePage;
            _zipFile = new ZipFile(fileName);
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            if (_zipFile != null)
                _zipFile.Close();

            // Nulling the field makes a second `Dispose` call do nothing.
            _zipFile = null;
        }

        #endregion

        #region Protected methods

        protected string GetDataPath(string filePath)
        {
            // Callers pass paths with a leading "/", so "/a.txt" becomes "data/a.txt".
            return string.Format("{0}{1}", DataFolder, filePath);
        }

        protected string GetMetaPath(string filePath)
        {
            return string.Format("{0}{1}", MetaFolder, filePath);
        }
        #endregion

        #region Internal methods

        internal async Task<Stream> ReadFileInternal(string path, bool makeSeekable)
        {
            try
            {
                var zipEntry = _zipFile.GetEntry(path);

                if (zipEntry != null)
                {
                    Stream streamEntry = _zipFile.GetInputStream(zipEntry);

                    // The raw entry stream cannot seek, and the caller must close it.
                    if (!makeSeekable)
                    {
                        return streamEntry;
                    }

                    // The whole entry is inflated into memory, then rewound so reading starts at
                    // byte 0, and the source stream is closed.
                    var memoryStream = StreamConverter.ToMemory(streamEntry);

                    memoryStream.Seek(0, SeekOrigin.Begin);
                    streamEntry.Close();

                    return memoryStream;
                }
                else
                {
                    // This is raised inside the try, so the catch below also passes it to
                    // `ErrorHelper.Convert` with `ZipFileReadingError`.
                    throw new ZipEntryNotFoundException();
                }
            }
            catch (Exception e)
            {
                throw ErrorHelper.Convert(ErrorCodes.ZipFileReadingError, e);
            }
        }

        internal async Task<Stream> ReadFilePropertiesInternal(string filePath)
        {
            var zipEntry = _zipFile.GetEntry(filePath);

            if (zipEntry == null)
                throw new FileNotFoundException();

            // This has no try block, so a missing entry surfaces as a plain
            // `FileNotFoundException`.
            return new MemoryStream(zipEntry.ExtraData);
        }

        #endregion

        #region IBundleSource

        // IBundleFileSource

        public async Task<Stream> ReadFile(string path)
        {
            var filePath = GetDataPath(path);
            // Data files are always buffered so callers get a seekable stream.
            return await ReadFileInternal(filePath, true);
        }

        // IBundleFileNameProvider

        public async Task<IEnumerable<string>> GetFileNames()
        {
            try
            {
                var names = new List<string>();

                foreach (ZipEntry zipEntry in _zipFile)
                {
                    var fileName = zipEntry.Name;

                    if (fileName.StartsWith(DataFolder + "/"))
                    {
                        // "data/img/a.png" yields "/img/a.png", which `ReadFile` maps back to the
                        // same entry.
                        var entryName = fileName.Substring(DataFolder.Length);
                        names.Add(entryName);
                    }
                }

                return names;
            }
            catch (Exception e)
            {
                throw ErrorHelper.Convert(ErrorCodes.ZipGetFileNamesError, e);
            }
        }

        // IBundlePropertiesSource

        public async Task<Stream> ReadProperties()
        {
            var filePath = GetMetaPath(PropertiesFile);
            // Meta documents are returned unbuffered, so the caller owns and closes the stream.
            return await ReadFileInternal(filePath, false);
        }


        // IBundleInfoSource

        public async Task<Stream> ReadInfo()
        {
            var filePath = GetMetaPath(InfoFile);
            return await ReadFileInternal(filePath, false);
        }

        // IBundleFilePropertiesSource

        public async Task<Stream> ReadFileProperties(string filePath)
        {
            var resultFilePath = GetDataPath(filePath);
            return await ReadFilePropertiesInternal(resultFilePath);
        }
        #endregion
    }
}
