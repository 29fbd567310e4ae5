// Stand-in for Android's SharedPreferences (Android.Content): key/value files kept, as on a device,
// in shared_prefs/<name>.xml, here under the personal folder ($HOME).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Android.Content
{
    public enum FileCreationMode
    {
        Private = 0,
        Append = 32768
    }

    public interface ISharedPreferences : Android.Runtime.IJavaObject
    {
        bool Contains(string key);

        string GetString(string key, string defValue);

        int GetInt(string key, int defValue);

        long GetLong(string key, long defValue);

        bool GetBoolean(string key, bool defValue);

        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor : Android.Runtime.IJavaObject
    {
        ISharedPreferencesEditor PutString(string key, string value);

        ISharedPreferencesEditor PutInt(string key, int value);

        ISharedPreferencesEditor PutLong(string key, long value);

        ISharedPreferencesEditor PutBoolean(string key, bool value);

        ISharedPreferencesEditor Remove(string key);

        ISharedPreferencesEditor Clear();

        bool Commit();

        void Apply();
    }

    internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        private static readonly Dictionary<string, SharedPreferences> Opened = new Dictionary<string, SharedPreferences>();
        private readonly string _file;
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        private SharedPreferences(string file)
        {
            _file = file;
            if (!File.Exists(file))
            {
                return;
            }
            foreach (var element in XDocument.Load(file).Root.Elements())
            {
                var key = (string) element.Attribute("name");
                var value = (string) element.Attribute("value");
                switch (element.Name.LocalName)
                {
                    case "string":
                        _values[key] = element.Value;
                        break;
                    case "int":
                        _values[key] = int.Parse(value);
                        break;
                    case "long":
                        _values[key] = long.Parse(value);
                        break;
                    case "boolean":
                        _values[key] = bool.Parse(value);
                        break;
                }
            }
        }

        internal static SharedPreferences Get(string name)
        {
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "shared_prefs");
            var file = Path.Combine(folder, name + ".xml");
            lock (Opened)
            {
                if (!Opened.TryGetValue(file, out var preferences))
                {
                    Opened[file] = preferences = new SharedPreferences(file);
                }
                return preferences;
            }
        }

        // The app's process ends: what was read is forgotten.
        internal static void Reset()
        {
            lock (Opened)
            {
                Opened.Clear();
            }
        }

        public bool Contains(string key)
        {
            lock (_values)
            {
                return _values.ContainsKey(key);
            }
        }

        public string GetString(string key, string defValue)
        {
            return Get(key, defValue);
        }

        public int GetInt(string key, int defValue)
        {
            return Get(key, defValue);
        }

        public long GetLong(string key, long defValue)
        {
            return Get(key, defValue);
        }

        public bool GetBoolean(string key, bool defValue)
        {
            return Get(key, defValue);
        }

        public ISharedPreferencesEditor Edit()
        {
            return new Editor(this);
        }

        private T Get<T>(string key, T defValue)
        {
            lock (_values)
            {
                return _values.TryGetValue(key, out var value) ? (T) value : defValue;
            }
        }

        private void Save(Dictionary<string, object> changes, bool clear)
        {
            lock (_values)
            {
                if (clear)
                {
                    _values.Clear();
                }
                foreach (var change in changes)
                {
                    if (change.Value == null)
                    {
                        _values.Remove(change.Key);
                    }
                    else
                    {
                        _values[change.Key] = change.Value;
                    }
                }
                var map = new XElement("map", _values.Select(p => p.Value is string s
                    ? new XElement("string", new XAttribute("name", p.Key), s)
                    : new XElement(p.Value is bool ? "boolean" : p.Value is int ? "int" : "long", new XAttribute("name", p.Key), new XAttribute("value", p.Value.ToString().ToLowerInvariant()))));
                Directory.CreateDirectory(Path.GetDirectoryName(_file));
                new XDocument(map).Save(_file);
            }
        }

        private sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            private readonly SharedPreferences _owner;
            private readonly Dictionary<string, object> _changes = new Dictionary<string, object>();
            private bool _clear;

            public Editor(SharedPreferences owner)
            {
                _owner = owner;
            }

            public ISharedPreferencesEditor PutString(string key, string value)
            {
                _changes[key] = value;
                return this;
            }

            public ISharedPreferencesEditor PutInt(string key, int value)
            {
                _changes[key] = value;
                return this;
            }

            public ISharedPreferencesEditor PutLong(string key, long value)
            {
                _changes[key] = value;
                return this;
            }

            public ISharedPreferencesEditor PutBoolean(string key, bool value)
            {
                _changes[key] = value;
                return this;
            }

            public ISharedPreferencesEditor Remove(string key)
            {
                _changes[key] = null;
                return this;
            }

            public ISharedPreferencesEditor Clear()
            {
                _clear = true;
                return this;
            }

            public bool Commit()
            {
                // Always returns true, and a write that fails throws instead; Android returns
                // false. The changes and the clear flag stay in the editor afterwards, so another
                // Commit applies them again, a clear included, while Android's editor starts empty
                // after each commit.
                _owner.Save(_changes, _clear);
                return true;
            }

            public void Apply()
            {
                // Writes the file before returning, as Commit does; Android's Apply updates memory
                // at once and writes the file in the background.
                Commit();
            }
        }
    }
}
