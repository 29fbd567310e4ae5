// Stand-in for Android's Resources (Android.Content.Res): resource ids, names and values of the app.
//
// How the app's resources reach the stand-in at run time: the app assembly (the one whose
// [assembly: ResourceDesigner(..., IsApplication = true)] names its Resource class) embeds its files
// with LogicalName = their path under the project's src/, '/' separated:
//   Resources/layout/main.xml (or .axml), Resources/menu/GeneralMenu.xml, Resources/anim/*.xml,
//   Resources/values/strings.xml (and values-<language>/ overriding it), Assets/p_en,
//   Properties/AndroidManifest.xml.
// Names map to ids through the nested classes of the Resource class (Id, Layout, Menu, String,
// Animation, Drawable, Style, ...); an "@+id/x" that the class lacks gets a fresh id. File names
// are matched without case. The action bar of a themed activity takes its custom view from the
// theme: style item android:actionBarStyle, then that style's android:customNavigationLayout.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        private static Resources _app;
        private static readonly Dictionary<string, string> TypeNames = new Dictionary<string, string>
        {
            {"Animation", "anim"}, {"Array", "array"}, {"Attribute", "attr"}, {"Boolean", "bool"}, {"Color", "color"},
            {"Dimension", "dimen"}, {"Drawable", "drawable"}, {"Id", "id"}, {"Integer", "integer"}, {"Layout", "layout"},
            {"Menu", "menu"}, {"Mipmap", "mipmap"}, {"Raw", "raw"}, {"String", "string"}, {"Style", "style"}, {"Xml", "xml"}
        };
        private static readonly Dictionary<int, string> FrameworkIds = new Dictionary<int, string>
        {
            {Resource.Id.Content, "content"}, {Resource.Id.Home, "home"}, {Resource.Id.Title, "title"},
            {Resource.Id.Message, "message"}, {Resource.Id.Button1, "button1"}, {Resource.Id.Button2, "button2"},
            {Resource.Id.Button3, "button3"}
        };

        private readonly Assembly _assembly;
        private readonly Dictionary<int, Tuple<string, string>> _names = new Dictionary<int, Tuple<string, string>>();
        private readonly Dictionary<string, int> _ids = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> _files = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> _strings = new Dictionary<string, string>();
        private readonly Dictionary<string, XElement> _styles = new Dictionary<string, XElement>();
        private int _nextId = 0x7f7f0000;

        private Resources(Assembly assembly, Type designer)
        {
            _assembly = assembly;
            foreach (var nested in designer?.GetNestedTypes() ?? new Type[0])
            {
                if (!TypeNames.TryGetValue(nested.Name, out var type))
                {
                    continue;
                }
                foreach (var field in nested.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                {
                    Register(type, field.Name, (int) field.GetValue(null));
                }
            }
            foreach (var name in assembly?.GetManifestResourceNames() ?? new string[0])
            {
                var path = name.Replace('\\', '/');
                var dot = path.LastIndexOf('.');
                _files[path.StartsWith("Assets/") || dot <= path.LastIndexOf('/') ? path : path.Substring(0, dot)] = name;
            }
            // Only values/ and values-<two-letter language>/ are read, once when the resources are
            // first made; Android also picks folders by region and other qualifiers.
            var language = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            foreach (var folder in new[] {"Resources/values/", "Resources/values-" + language + "/"})
            {
                foreach (var file in _files.Keys.Where(k => k.StartsWith(folder, StringComparison.OrdinalIgnoreCase)).ToList())
                {
                    ReadValues(Load(_files[file]));
                }
            }
        }

        internal static Resources App => _app ?? (_app = new Resources(ActivityThread.AppAssembly, ActivityThread.ResourceClass));

        internal static void Reset()
        {
            _app = null;
        }

        public string PackageName => Manifest?.Root?.Attribute("package")?.Value ?? _assembly?.GetName().Name.ToLowerInvariant() ?? "app";

        internal XDocument Manifest => _files.TryGetValue("Properties/AndroidManifest", out var name) ? Load(name) : null;

        public string GetString(int id)
        {
            var name = Name(id, "string");
            return _strings.TryGetValue(name, out var value) ? value : throw new NotFoundException("String resource ID #0x" + id.ToString("x"));
        }

        public string GetResourceName(int id)
        {
            return (FrameworkIds.ContainsKey(id) ? "android" : PackageName) + ":" + GetResourceTypeName(id) + "/" + GetResourceEntryName(id);
        }

        public string GetResourceEntryName(int id)
        {
            if (FrameworkIds.TryGetValue(id, out var name))
            {
                return name;
            }
            return _names.TryGetValue(id, out var entry) ? entry.Item2 : throw new NotFoundException("Unable to find resource ID #0x" + id.ToString("x"));
        }

        public string GetResourceTypeName(int id)
        {
            if (FrameworkIds.ContainsKey(id))
            {
                return "id";
            }
            return _names.TryGetValue(id, out var entry) ? entry.Item1 : throw new NotFoundException("Unable to find resource ID #0x" + id.ToString("x"));
        }

        public int GetIdentifier(string name, string defType, string defPackage)
        {
            // Only the bare name with defType is looked up, case-insensitively, and defPackage is
            // ignored; Android also accepts "package:type/name" with null defType and matches
            // case-sensitively.
            return _ids.TryGetValue(defType + "/" + name, out var id) ? id : 0;
        }

        // "@string/x" gives the string, any other text is itself.
        internal string Text(string value)
        {
            if (value != null && value.StartsWith("@string/"))
            {
                return _strings.TryGetValue(value.Substring(8), out var text) ? text : throw new NotFoundException(value);
            }
            return value;
        }

        // "@+id/x", "@id/x", "@layout/x", ... give the id; a new "@+id/x" is given one.
        internal int Id(string reference)
        {
            if (string.IsNullOrEmpty(reference) || !reference.StartsWith("@"))
            {
                return 0;
            }
            if (reference.StartsWith("@android:id/"))
            {
                var name = reference.Substring(12);
                return FrameworkIds.FirstOrDefault(p => p.Value == name).Key;
            }
            var key = reference.TrimStart('@', '+');
            if (!_ids.TryGetValue(key, out var id))
            {
                if (!reference.StartsWith("@+id/"))
                {
                    throw new NotFoundException("Resource " + reference + " is not in the Resource class");
                }
                id = _nextId++;
                Register("id", key.Substring(3), id);
            }
            return id;
        }

        internal XDocument Xml(string type, int id)
        {
            var name = Name(id, type);
            return _files.TryGetValue("Resources/" + type + "/" + name, out var file) ? Load(file) : throw new NotFoundException("File res/" + type + "/" + name + " is not in the app");
        }

        internal Stream Asset(string name)
        {
            var stream = _files.TryGetValue("Assets/" + name, out var file) ? _assembly.GetManifestResourceStream(file) : null;
            // A missing asset throws Java.IO.IOException here, where Android throws its subclass
            // FileNotFoundException, so a catch of FileNotFoundException misses it.
            return stream ?? throw new Java.IO.IOException(name);
        }

        // The value of a style's item, looked up through the style's parents.
        internal string StyleItem(string style, string item)
        {
            while (style != null)
            {
                style = style.Replace("@style/", "");
                if (!_styles.TryGetValue(style, out var element))
                {
                    return null;
                }
                var found = element.Elements("item").FirstOrDefault(i => (string) i.Attribute("name") == item || (string) i.Attribute("name") == "android:" + item);
                if (found != null)
                {
                    return found.Value.Trim();
                }
                style = (string) element.Attribute("parent") ?? (style.Contains('.') ? style.Substring(0, style.LastIndexOf('.')) : null);
            }
            return null;
        }

        private string Name(int id, string type)
        {
            return _names.TryGetValue(id, out var entry) && entry.Item1 == type ? entry.Item2 : throw new NotFoundException(type + " resource ID #0x" + id.ToString("x"));
        }

        private void Register(string type, string name, int id)
        {
            _names[id] = Tuple.Create(type, name);
            _ids[type + "/" + name] = id;
        }

        private XDocument Load(string manifestName)
        {
            using (var stream = _assembly.GetManifestResourceStream(manifestName))
            {
                return XDocument.Load(stream, LoadOptions.SetLineInfo);
            }
        }

        private void ReadValues(XDocument document)
        {
            foreach (var element in document.Root.Elements())
            {
                var name = (string) element.Attribute("name");
                if (element.Name.LocalName == "string")
                {
                    _strings[name] = Unescape(element.Value);
                }
                else if (element.Name.LocalName == "style")
                {
                    _styles[name] = element;
                }
            }
        }

        private static string Unescape(string text)
        {
            text = text.Trim();
            if (text.Length > 1 && text[0] == '"' && text[text.Length - 1] == '"')
            {
                text = text.Substring(1, text.Length - 2);
            }
            return text.Replace("\\n", "\n").Replace("\\'", "'").Replace("\\\"", "\"").Replace("\\\\", "\\");
        }

        /// <summary>
        /// Derives from AndroidRuntimeException here, while Android's Resources.NotFoundException
        /// derives straight from RuntimeException, so a catch of AndroidRuntimeException catches it
        /// only in this stub.
        /// </summary>
        public class NotFoundException : Android.Util.AndroidRuntimeException
        {
            public NotFoundException(string message) : base(message)
            {
            }
        }
    }
}
