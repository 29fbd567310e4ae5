/*
 * Reads and saves app state, gives settings, and maps app paths to real ones.
 */
namespace Client.Core.Portable.Interfaces
{
    public interface IAppEnvironment
    {
        IAppState GetState();
        IAppSettings GetSettings();
        void SaveState(IAppState appState);
        string MapPath(string path);
    }
}
