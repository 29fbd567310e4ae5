// Stand-in for MvvmCross's IMvxBindingContext (Cirrious.MvvmCross.Binding.BindingContext): a data context
// and the bindings that follow it.
using System;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.Binding.Bindings;

namespace Cirrious.MvvmCross.Binding.BindingContext
{
    public interface IMvxBindingContext : IMvxDataConsumer
    {
        event EventHandler DataContextChanged;

        void RegisterBinding(object target, IMvxUpdateableBinding binding);

        void ClearAllBindings();
    }
}
