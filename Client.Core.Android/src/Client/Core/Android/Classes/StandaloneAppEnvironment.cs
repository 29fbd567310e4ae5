/*
 * Sets up the app's local storage. It fixes relative names for the cache database, the bundles
 * directory and the file cache directory, and points the app directory at the personal folder. It
 * then creates the database tables and both directories before marking itself ready. Paths become
 * absolute through MapPath from the base class, so AppDirectoryPath must be set before any
 * Initialize step runs. Clear removes files in the two directories and leaves the database to
 * DbCacheContext.Clear.
 */
using System;
using System.IO;
using Client.Core.Android.Classes.Cache.Database;
using Client.Core.Portable.Classes;
using Client.Core.Portable.Interfaces;

namespace Client.Core.Android.Classes
{
    public class StandaloneAppEnvironment: AppEnvironment, IStandaloneAppEnvironment
    {
        public StandaloneAppEnvironment(IFileManager fileManager) :
            base(fileManager)
        {
            // These names must be set before Initialize, which maps each of them.
            ObjectCachePath = "cache.db";
            BundlesDirectoryPath = "bundles";
            FileCacheDirectoryPath = "cache";

            // IsReady is set only after every storage step has completed without throwing.
            Initialize();
            IsReady = true;
        }

        public string ObjectCachePath { get; private set; }

        public void Clear()
        {
            //clear all file
            var bundlesCacheFiles = Directory.EnumerateFiles(MapPath(BundlesDirectoryPath));
            // EnumerateFiles lists top-level files only, so subdirectories and the directories
            // themselves remain.
            foreach (var file in bundlesCacheFiles)
            {
                File.Delete(file);
            }

            var filesCacheFiles = Directory.EnumerateFiles(MapPath(FileCacheDirectoryPath));
            foreach (var file in filesCacheFiles)
            {
                File.Delete(file);
            }
        }

        public string FileCacheDirectoryPath { get; private set; }

        public string BundlesDirectoryPath { get; private set; }

        public void Initialize()
        {
            // Must come first, since every following step builds its path with MapPath.
            AppDirectoryPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            InitializeObjectCache();

            InitializeFileCache();

            InitializeBundlesStorage();
        }

        public void InitializeObjectCache()
        {
            var databaseFilePath = MapPath(ObjectCachePath);
            // Creates any missing tables in the database file; existing tables are left in place.
            DbCache.CreateIfNotExist(databaseFilePath);
        }

        public void InitializeFileCache()
        {
            var fileCachePath = MapPath(FileCacheDirectoryPath);
            if (!Directory.Exists(fileCachePath))
            {
                Directory.CreateDirectory(fileCachePath);
            }
        }

        public void InitializeBundlesStorage()
        {
            var bundlesPath = MapPath(BundlesDirectoryPath);
            if (!Directory.Exists(bundlesPath))
            {
                Directory.CreateDirectory(bundlesPath);
            }
        }
    }
}
