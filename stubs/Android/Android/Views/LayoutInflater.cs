// Stand-in for Android's LayoutInflater (Android.Views): builds views from the app's layout XML
// (Resources/layout, see Resources.cs). A tag names a widget of this stand-in (TextView, ...) or a
// class by its full name, .NET or Java style ("client.ui.android.customization.X"); CreateView
// makes it with its (Context, IAttributeSet) constructor. <fragment>, <include> and <merge> work as on
// Android. A Factory set on the inflater is asked first for each tag.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Util;

namespace Android.Views
{
    public class LayoutInflater : Java.Lang.Object
    {
        private static readonly Dictionary<string, Type> Types = new Dictionary<string, Type>();

        internal LayoutInflater(Context context)
        {
            Context = context;
        }

        public interface IFactory : Android.Runtime.IJavaObject
        {
            View OnCreateView(string name, Context context, IAttributeSet attrs);
        }

        public Context Context { get; }

        public IFactory Factory { get; set; }

        public static LayoutInflater From(Context context)
        {
            return (LayoutInflater) context.GetSystemService(Context.LayoutInflaterService);
        }

        public virtual LayoutInflater CloneInContext(Context newContext)
        {
            return new LayoutInflater(newContext) {Factory = Factory};
        }

        public View Inflate(int resource, ViewGroup root)
        {
            return Inflate(resource, root, root != null);
        }

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var top = Resources.App.Xml("layout", resource).Root;
            if (top.Name.LocalName == "merge")
            {
                if (root == null || !attachToRoot)
                {
                    throw new InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true", null);
                }
                InflateChildren(top, root);
                return root;
            }
            var attrs = new Attributes(top);
            var view = CreateTree(top, attrs, root);
            if (root == null)
            {
                return view;
            }
            var layoutParams = root.GenerateLayoutParams(attrs);
            if (!attachToRoot)
            {
                view.LayoutParameters = layoutParams;
                return view;
            }
            root.AddView(view, layoutParams);
            return root;
        }

        private void InflateChildren(XElement element, ViewGroup parent)
        {
            foreach (var child in element.Elements())
            {
                var attrs = new Attributes(child);
                switch (child.Name.LocalName)
                {
                    case "include":
                        // Only the layout attribute of <include> is read; an android:id or
                        // layout_* attributes on the tag are not carried over to the included view
                        // as Android does.
                        Inflate(Resources.App.Id(attrs.GetAttributeValue(null, "layout")), parent, true);
                        break;
                    case "fragment":
                        var fragmentView = ((Activity) Context).FragmentManager.AddFromLayout(attrs, parent);
                        parent.AddView(fragmentView, parent.GenerateLayoutParams(attrs));
                        break;
                    case "requestFocus":
                        parent.RequestFocus();
                        break;
                    default:
                        parent.AddView(CreateTree(child, attrs, parent), parent.GenerateLayoutParams(attrs));
                        break;
                }
            }
        }

        private View CreateTree(XElement element, Attributes attrs, ViewGroup parent)
        {
            var name = element.Name.LocalName == "view" ? attrs.GetAttributeValue(null, "class") : element.Name.LocalName;
            View view;
            try
            {
                view = Factory?.OnCreateView(name, Context, attrs) ?? CreateView(name, null, attrs);
            }
            catch (InflateException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new InflateException(attrs.PositionDescription + ": Error inflating class " + name + ": " + e.Message, e);
            }
            if (view is ViewGroup group)
            {
                InflateChildren(element, group);
            }
            view.FinishInflate();
            return view;
        }

        // Makes the view of a tag: a widget of this stand-in by its short name, else the class of that
        // full name, by its (Context, IAttributeSet) constructor.
        public View CreateView(string name, string prefix, IAttributeSet attrs)
        {
            // Unlike Android's CreateView, which loads exactly prefix + name, a bare short name
            // such as TextView is also found here through the widget namespaces FindType tries.
            var type = FindType(prefix + name) ?? throw new InflateException(attrs.PositionDescription + ": Didn't find class \"" + prefix + name + "\"", null);
            var constructor = type.GetConstructor(new[] {typeof(Context), typeof(IAttributeSet)});
            try
            {
                // A class with only a (Context) constructor is still made here, with no
                // attributes; Android requires the (Context, IAttributeSet) constructor and fails
                // the inflation without it.
                return (View) (constructor != null ? constructor.Invoke(new object[] {Context, attrs}) : Activator.CreateInstance(type, Context));
            }
            catch (TargetInvocationException e)
            {
                throw new InflateException(attrs.PositionDescription + ": Error inflating class " + prefix + name + ": " + e.InnerException.Message, e.InnerException);
            }
        }

        // A widget of this stand-in by its short name, else a class by its full .NET or Java name.
        internal static Type FindType(string name)
        {
            lock (Types)
            {
                if (Types.TryGetValue(name, out var known))
                {
                    return known;
                }
                var own = typeof(View).Assembly;
                var type = name.Contains('.')
                    ? Assemblies().SelectMany(LoadableTypes).FirstOrDefault(t => t.FullName == name)
                      ?? Assemblies().SelectMany(LoadableTypes).FirstOrDefault(t => string.Equals(t.Namespace + "." + t.Name, name, StringComparison.OrdinalIgnoreCase))
                    : new[] {"Android.Widget.", "Android.Views.", "Android.Webkit."}.Select(n => own.GetType(n + name)).FirstOrDefault(t => t != null);
                Types[name] = type;
                return type;
            }
        }

        private static IEnumerable<Assembly> Assemblies()
        {
            var app = ActivityThread.AppAssembly;
            if (app != null)
            {
                foreach (var reference in app.GetReferencedAssemblies())
                {
                    try
                    {
                        Assembly.Load(reference);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic);
        }

        private static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }

        // The attributes of one element of a layout or menu.
        internal sealed class Attributes : Java.Lang.Object, IAttributeSet
        {
            private readonly XElement _element;
            private readonly XAttribute[] _attributes;

            public Attributes(XElement element)
            {
                _element = element;
                _attributes = element.Attributes().Where(a => !a.IsNamespaceDeclaration).ToArray();
            }

            public int AttributeCount => _attributes.Length;

            public string PositionDescription => "Binary XML file line #" + ((IXmlLineInfo) _element).LineNumber;

            public string GetAttributeName(int index)
            {
                return _attributes[index].Name.LocalName;
            }

            public string GetAttributeValue(int index)
            {
                return _attributes[index].Value;
            }

            public string GetAttributeValue(string namespaceURI, string name)
            {
                return _attributes.FirstOrDefault(a => a.Name.LocalName == name && Matches(namespaceURI, a.Name.NamespaceName))?.Value;
            }

            public int GetAttributeResourceValue(string namespaceURI, string attribute, int defaultValue)
            {
                var value = GetAttributeValue(namespaceURI, attribute);
                return value != null && value.StartsWith("@") ? Resources.App.Id(value) : defaultValue;
            }

            public bool GetAttributeBooleanValue(string namespaceURI, string attribute, bool defaultValue)
            {
                var value = GetAttributeValue(namespaceURI, attribute);
                return value == null ? defaultValue : value == "true";
            }

            public int GetAttributeIntValue(string namespaceURI, string attribute, int defaultValue)
            {
                return int.TryParse(GetAttributeValue(namespaceURI, attribute), out var value) ? value : defaultValue;
            }

            private static bool Matches(string wanted, string actual)
            {
                const string res = "http://schemas.android.com/apk/res";
                return wanted == null || wanted == actual || wanted.StartsWith(res) && actual.StartsWith(res) && wanted != View.AndroidNs && actual != View.AndroidNs;
            }
        }
    }
}
