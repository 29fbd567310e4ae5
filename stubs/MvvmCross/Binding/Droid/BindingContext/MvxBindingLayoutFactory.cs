// Part of the MvvmCross binding stand-in: the layout inflater factory of a binding context. A view whose
// layout element has local:MvxBind (res-auto namespace) is made here, by its widget name or full class
// name and its (Context, IAttributeSet) constructor as the inflater would, and the bindings of the text are
// registered with the context; any other element is left to the inflater.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Util;
using Android.Views;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Bindings;

namespace Cirrious.MvvmCross.Binding.Droid.BindingContext
{
    internal class MvxBindingLayoutFactory : Java.Lang.Object, LayoutInflater.IFactory
    {
        public const string ResAuto = "http://schemas.android.com/apk/res-auto";
        private static readonly Dictionary<string, Type> ViewTypes = new Dictionary<string, Type>();

        private readonly IMvxBindingContext _bindingContext;

        public MvxBindingLayoutFactory(IMvxBindingContext bindingContext)
        {
            _bindingContext = bindingContext;
        }

        public View OnCreateView(string name, Context context, IAttributeSet attrs)
        {
            var bind = attrs.GetAttributeValue(ResAuto, "MvxBind");
            if (string.IsNullOrWhiteSpace(bind))
                return null;

            var type = FindViewType(name);
            if (type == null)
                throw new InflateException("No view class " + name, null);
            var constructor = type.GetConstructor(new[] {typeof (Context), typeof (IAttributeSet)});
            var view = (View) (constructor != null ? constructor.Invoke(new object[] {context, attrs}) : Activator.CreateInstance(type, context));

            foreach (var description in MvxBindingDescriptionParser.Parse(bind))
                _bindingContext.RegisterBinding(view, new MvxFullBinding(view, description));
            return view;
        }

        private static Type FindViewType(string name)
        {
            lock (ViewTypes)
            {
                Type type;
                if (ViewTypes.TryGetValue(name, out type))
                    return type;
                if (name.Contains('.'))
                {
                    type = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(LoadableTypes)
                        .FirstOrDefault(t => t.FullName == name || string.Equals(t.Namespace + "." + t.Name, name, StringComparison.OrdinalIgnoreCase));
                }
                else
                {
                    type = new[] {"Android.Widget.", "Android.Views.", "Android.Webkit."}
                        .Select(prefix => typeof (View).Assembly.GetType(prefix + name)).FirstOrDefault(t => t != null);
                }
                ViewTypes[name] = type;
                return type;
            }
        }

        private static IEnumerable<Type> LoadableTypes(System.Reflection.Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (System.Reflection.ReflectionTypeLoadException exception)
            {
                return exception.Types.Where(t => t != null);
            }
        }
    }
}
