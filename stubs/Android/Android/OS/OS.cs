// Stand-in for the small Android.OS types: Bundle, Build (one fixed device), Environment (external
// storage is the personal folder here) and IBinder.
using System.Collections.Generic;

namespace Android.OS
{
    /// <summary>
    /// Bundle keeps its values in one dictionary; Build and Environment give fixed answers.
    /// </summary>
    public sealed class Bundle : Java.Lang.Object
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public bool ContainsKey(string key)
        {
            return _values.ContainsKey(key);
        }

        public void PutString(string key, string value)
        {
            _values[key] = value;
        }

        public string GetString(string key)
        {
            return _values.TryGetValue(key, out var value) ? value as string : null;
        }

        public void PutInt(string key, int value)
        {
            _values[key] = value;
        }

        public int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public int GetInt(string key, int defaultValue)
        {
            return _values.TryGetValue(key, out var value) && value is int i ? i : defaultValue;
        }
    }

    public sealed class Build : Java.Lang.Object
    {
        /// <summary>
        /// Fixed, unlike Android, which reports the device's own maker and model.
        /// </summary>
        public static string Manufacturer => "Generic";

        public static string Model => "Reader Device";
    }

    public static class Environment
    {
        public static Java.IO.File ExternalStorageDirectory => new Java.IO.File(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal));
    }

    public interface IBinder : Android.Runtime.IJavaObject
    {
    }
}
