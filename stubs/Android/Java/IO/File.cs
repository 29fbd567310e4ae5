// Stand-in for java.io.File of the Android binding, over the machine's file system.
using System.Collections.Generic;
using System.IO;

namespace Java.IO
{
    /// <summary>
    /// File answers each query through System.IO on its Path, with trailing slashes cut as
    /// java.io.File does. ListFiles gives null for a non-directory and keeps only names the filter
    /// accepts.
    /// </summary>
    public interface IFilenameFilter : Android.Runtime.IJavaObject
    {
        bool Accept(File dir, string name);
    }

    public class File : Java.Lang.Object
    {
        public File(string pathname)
        {
            Path = pathname.Length > 1 ? pathname.TrimEnd('/') : pathname;
        }

        public string Path { get; }

        public string AbsolutePath => System.IO.Path.GetFullPath(Path);

        public string Name => System.IO.Path.GetFileName(Path);

        public string Parent => System.IO.Path.GetDirectoryName(Path);

        public File ParentFile => string.IsNullOrEmpty(Parent) ? null : new File(Parent);

        public bool IsFile => System.IO.File.Exists(Path);

        public bool IsDirectory => Directory.Exists(Path);

        public File[] ListFiles(IFilenameFilter filter)
        {
            if (!IsDirectory)
            {
                return null;
            }
            var files = new List<File>();
            foreach (var entry in Directory.GetFileSystemEntries(Path))
            {
                var name = System.IO.Path.GetFileName(entry);
                if (filter == null || filter.Accept(this, name))
                {
                    files.Add(new File(entry));
                }
            }
            return files.ToArray();
        }

        public override string ToString()
        {
            return Path;
        }
    }

    public class IOException : Java.Lang.Exception
    {
        public IOException(string message) : base(message)
        {
        }
    }

    public class UnsupportedEncodingException : IOException
    {
        public UnsupportedEncodingException(string message) : base(message)
        {
        }
    }
}
