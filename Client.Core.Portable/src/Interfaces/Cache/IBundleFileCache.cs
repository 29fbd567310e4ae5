/*
 * Stores and reads bundle files as streams by name.
 */
using System.IO;

namespace Client.Core.Portable.Interfaces.Cache
{
    public interface IBundleFileCache
    {
        void Save(string name, Stream data);
        Stream Read(string name);
    }
}
