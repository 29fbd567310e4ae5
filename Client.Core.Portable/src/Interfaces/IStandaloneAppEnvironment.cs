namespace Client.Core.Portable.Interfaces
{
    public interface IStandaloneAppEnvironment : IAppEnvironment
    {
        string ObjectCachePath { get; }
        string BundlesDirectoryPath { get; }
        string FileCacheDirectoryPath { get; }
        void Clear();
    }
}
