// Stand-in for MvvmCross's binding description (Cirrious.MvvmCross.Binding.Bindings): one target property or
// event, the source path and how values go between them.
using System.Reflection;
using Cirrious.CrossCore.Converters;

namespace Cirrious.MvvmCross.Binding.Bindings
{
    public class MvxBindingDescription
    {
        public string TargetName { get; set; }

        /// <summary>The exact target property when a fluent binding names it by expression.</summary>
        public PropertyInfo TargetProperty { get; set; }

        /// <summary>Dotted property path on the data context; empty for the data context itself.</summary>
        public string SourcePath { get; set; }

        public IMvxValueConverter Converter { get; set; }

        public object ConverterParameter { get; set; }

        public object FallbackValue { get; set; }

        public MvxBindingMode Mode { get; set; }
    }
}
