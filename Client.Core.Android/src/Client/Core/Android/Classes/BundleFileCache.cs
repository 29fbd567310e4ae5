/*
 * A FileCache rooted at the bundles directory of IStandaloneAppEnvironment, turned into a real
 * path by MapPath; it adds nothing else.
 */
using Client.Core.Portable.Interfaces;
using Client.Core.Portable.Interfaces.Cache;

namespace Client.Core.Android.Classes
{
    /// <summary>
    /// Bundle files in the app's bundles folder.
    /// </summary>
    public class BundleFileCache : FileCache, IBundleFileCache
    {
        public BundleFileCache(IStandaloneAppEnvironment appEnvironment, IFileManager fileManager)
            : base(fileManager, appEnvironment.MapPath(appEnvironment.BundlesDirectoryPath))
        {
        }
    }
}
