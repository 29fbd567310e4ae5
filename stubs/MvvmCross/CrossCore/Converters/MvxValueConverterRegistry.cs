// Stand-in for MvvmCross's value converter registry (Cirrious.CrossCore.Converters): converters by the
// name that bindings use, "FromHtmlValueConverter" and "FromHtmlConverter" both answering to "FromHtml".
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Cirrious.CrossCore.Converters
{
    public class MvxValueConverterRegistry
    {
        private readonly Dictionary<string, IMvxValueConverter> _converters = new Dictionary<string, IMvxValueConverter>();

        public void AddOrOverwrite(string name, IMvxValueConverter converter)
        {
            lock (_converters)
            {
                _converters[name] = converter;
            }
        }

        public void AddOrOverwriteFrom(Assembly assembly)
        {
            var types = assembly.GetTypes().Where(t => typeof (IMvxValueConverter).IsAssignableFrom(t)
                                                       && !t.IsAbstract && !t.ContainsGenericParameters
                                                       && t.GetConstructor(Type.EmptyTypes) != null);
            foreach (var type in types)
            {
                var name = type.Name;
                foreach (var suffix in new[] {"ValueConverter", "Converter"})
                {
                    if (name.EndsWith(suffix) && name.Length > suffix.Length)
                    {
                        name = name.Substring(0, name.Length - suffix.Length);
                        break;
                    }
                }
                AddOrOverwrite(name, (IMvxValueConverter) Activator.CreateInstance(type));
            }
        }

        public IMvxValueConverter Find(string name)
        {
            lock (_converters)
            {
                IMvxValueConverter converter;
                return _converters.TryGetValue(name, out converter) ? converter : null;
            }
        }
    }
}
