using Client.Core.Portable.Interfaces;
using Client.Core.Portable.Interfaces.Cache;

namespace Client.Core.Android.Classes
{
    /// <summary>
    /// Images (covers) in the app's file cache folder.
    /// </summary>
    public class ImageFileCache : FileCache, IImageFileCache
    {
        public ImageFileCache(IStandaloneAppEnvironment appEnvironment, IFileManager fileManager)
            : base(fileManager, appEnvironment.MapPath(appEnvironment.FileCacheDirectoryPath))
        {
        }
    }
}
