/*
 * Opens a .pelteno file through PeltenoWrapper once, in the constructor, and keeps the native
 * handle for later reads until Dispose closes it. Each public method runs its native work inside
 * Call, which turns any exception into an error carrying that method's own code, or DllNotFound
 * when the native library is absent. Per-file work goes through WithFile, which opens the file by
 * path and closes it afterwards. Attributes go through ReadAttribute's length-then-data read, and
 * Check turns a negative library result into PeltenoBundleSourceIOException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Client.BundleServices.Android.Exceptions;
using Client.BundleServices.Portable.Classes;
using Client.BundleServices.Portable.Interfaces;
using Client.Core.Portable.Extensions;
using Client.Core.Portable.Helpers;
using Portable.Core.Exceptions;
using Portable.Localization;

namespace Client.BundleServices.Android.Classes
{
    /// <summary>
    /// A .pelteno bundle read through the native bundle library (PeltenoWrapper). Its private attributes
    /// are the bundle's properties, its public ones its info; files and their attributes come as stored,
    /// for the bundle's cryptor to decrypt. A library call that returns a negative value has failed; an
    /// attribute read into no buffer gives the attribute's length.
    /// </summary>
    public class PeltenoBundleSource : IBundleSource
    {
        /// <summary>
        /// Size of the one buffer reused for every name in GetFileNames; it is also the buffer
        /// length given to the library.
        /// </summary>
        private const int FileNameLength = 1024;

        /// <summary>
        /// Lets ReadAttribute make the same native call twice, first to size and then to fill;
        /// dstLen is by reference so the call can report the length.
        /// </summary>
        private delegate long AttributeReader(byte[] dst, ref long dstLen);

        /// <summary>
        /// Native handle from BundleOpen; zero stands for no open bundle, which the constructor
        /// rejects and Dispose restores after closing.
        /// </summary>
        private nint _bundle;

        public PeltenoBundleSource(string path)
        {
            // Checked before opening, so a missing file gives PeltenoBundleSourceNotFoundException
            // rather than a converted library error.
            if (!File.Exists(path))
            {
                throw new PeltenoBundleSourceNotFoundException(path);
            }

            _bundle = Call(ErrorCodes.PeltenoBundleSourceLoadingFailed, () =>
                PeltenoWrapper.BundleOpen(Encoding.UTF8.GetBytesWithNullTerminate(path), (int)PeltenoWrapper.BundleOpenMode.BmodeRead));

            // A zero handle is a failed open that threw nothing.
            if (_bundle == 0)
            {
                throw new PeltenoBundleSourceIOException();
            }
        }

        public async Task<Stream> ReadFile(string path)
        {
            return Call(ErrorCodes.PeltenoBundleSourceFileReadingFailed, () => WithFile(path, idx =>
            {
                var length = PeltenoWrapper.BundleFileLength(_bundle, idx);
                // Check throws on a negative length before any buffer is allocated.
                var data = new byte[Check(length)];
                // length is passed by reference and the read may change it, so the stream covers
                // only the length this call reports.
                Check(PeltenoWrapper.BundleFileRead(_bundle, idx, data, 0, ref length, 0));
                return new MemoryStream(data, 0, (int)length);
            }));
        }

        public async Task<IEnumerable<string>> GetFileNames()
        {
            return Call(ErrorCodes.PeltenoBundleSourceIOError, () =>
            {
                var names = new List<string>();
                var name = new byte[FileNameLength];
                int length;
                // Walks indexes from 0 until the library returns zero or less, so the first
                // failing index ends the list.
                for (var idx = 0; (length = PeltenoWrapper.BundleFileName(_bundle, idx, name, name.Length)) > 0; idx++)
                {
                    // Only the reported length is decoded, and trailing NUL characters are trimmed
                    // off.
                    names.Add(Encoding.UTF8.GetString(name, 0, length).TrimEnd('\0'));
                }
                return names;
            });
        }

        public async Task<Stream> ReadProperties()
        {
            // BundleExtraPrivate here; ReadInfo differs only in asking for BundleExtraPublic.
            return Call(ErrorCodes.PeltenoBundleSourcePropertiesReadingFailed, () => ReadAttribute((byte[] dst, ref long dstLen) =>
                PeltenoWrapper.BundleAttributeGet(_bundle, PeltenoWrapper.BundleAttribute.BundleExtraPrivate, dst, 0, ref dstLen)));
        }

        public async Task<Stream> ReadInfo()
        {
            return Call(ErrorCodes.PeltenoBundleSourceInfoReadingFailed, () => ReadAttribute((byte[] dst, ref long dstLen) =>
                PeltenoWrapper.BundleAttributeGet(_bundle, PeltenoWrapper.BundleAttribute.BundleExtraPublic, dst, 0, ref dstLen)));
        }

        public async Task<Stream> ReadFileProperties(string filePath)
        {
            return Call(ErrorCodes.PeltenoBundleSourceFilePropertiesReadingFailed, () => WithFile(filePath, idx =>
                ReadAttribute((byte[] dst, ref long dstLen) => PeltenoWrapper.BundleFileAttributeGet(_bundle, idx, dst, 0, ref dstLen, 0))));
        }

        public void Dispose()
        {
            // Guarded on the handle, so a second Dispose does nothing.
            if (_bundle != 0)
            {
                Call(ErrorCodes.PeltenoBundleSourceClosingFailed, () =>
                {
                    PeltenoWrapper.BundleClose(_bundle);
                    // Clearing the handle marks the bundle closed; the assignment is returned only
                    // because Call needs a result.
                    return _bundle = 0;
                });
            }
        }

        /// <summary>
        /// Hands the file's index to read and closes the file in finally, so it is closed even when
        /// read throws.
        /// </summary>
        private T WithFile<T>(string path, Func<int, T> read)
        {
            var idx = PeltenoWrapper.BundleFileOpen(_bundle, Encoding.UTF8.GetBytesWithNullTerminate(path), 0);
            // A negative index means no such file; this BaseException still passes through the
            // caller's Call and ErrorHelper.Convert.
            if (idx < 0)
            {
                throw new BaseException(ErrorCodes.PeltenoBundleSourceFileNotFound);
            }

            try
            {
                return read(idx);
            }
            finally
            {
                PeltenoWrapper.BundleFileClose(_bundle, idx);
            }
        }

        private static Stream ReadAttribute(AttributeReader read)
        {
            long length = 0;
            // First call with no buffer only learns the length.
            Check(read(null, ref length));
            var data = new byte[length];
            // The second call may report a different length, and the stream is cut to it.
            Check(read(data, ref length));
            return new MemoryStream(data, 0, (int)length);
        }

        /// <summary>
        /// Returns its argument so it can sit inside an expression, as in new byte[Check(length)].
        /// </summary>
        private static long Check(long result)
        {
            if (result < 0)
            {
                throw new PeltenoBundleSourceIOException();
            }
            return result;
        }

        private static T Call<T>(string errorCode, Func<T> call)
        {
            try
            {
                return call();
            }
            catch (DllNotFoundException e)
            {
                // The missing-library case gets its own code; any other exception gets the code
                // the caller passed.
                throw ErrorHelper.Convert(ErrorCodes.DllNotFound, e);
            }
            catch (Exception e)
            {
                throw ErrorHelper.Convert(errorCode, e);
            }
        }
    }
}
