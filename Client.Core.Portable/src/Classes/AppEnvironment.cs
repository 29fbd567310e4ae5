/*
 * Joins the fixed settings and state file names onto AppDirectoryPath and passes the full paths to
 * the inherited JSON storage to read AppSettings and AppState or to save the state.
 * AppDirectoryPath has no default, so callers set it before any get or save call.
 */
using System.IO;
using Client.Core.Portable.Interfaces;

namespace Client.Core.Portable.Classes
{
    public class AppEnvironment : JsonObjectStorage, IAppEnvironment
    {
        public AppEnvironment(IFileManager fileManager)
            : base(fileManager)
        { 
            SettingsFilePath = "settings.json";
            StateFilePath = "state.json";
        }

        public string SettingsFilePath { get; private set; }
        public string StateFilePath { get; private set; }
        public bool IsReady { get; protected set; }
        public string AppDirectoryPath { get; set; }

        public IAppState GetState()
        {            
            var path = MapPath(StateFilePath);
            return this.GetOrCreateObject<AppState>(path);
        }

        public IAppSettings GetSettings()
        {
            var path = MapPath(SettingsFilePath);
            return this.GetOrCreateObject<AppSettings>(path);
        }

        public void SaveState(IAppState appState)
        {
            SaveObject(MapPath(StateFilePath), appState);
        }

        /// <summary>
        /// Path.Combine puts a separator between the parts, so "app" and "state.json" give
        /// "app/state.json" on Unix-like systems.
        /// </summary>
        public string MapPath(string path)
        {
            return Path.Combine(AppDirectoryPath, path);
        }
    }
}
