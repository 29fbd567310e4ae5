// Stand-in for MvvmCross's IMvxTargetBinding (Cirrious.MvvmCross.Binding.Bindings.Target): the view side
// of a binding, which takes values and, for two-way properties, reports the user's changes.
using System;

namespace Cirrious.MvvmCross.Binding.Bindings.Target
{
    public interface IMvxTargetBinding : IDisposable
    {
        Type TargetType { get; }

        MvxBindingMode DefaultMode { get; }

        void SetValue(object value);

        event Action<object> ValueChanged;
    }
}
