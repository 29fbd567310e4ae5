// Stand-in for MvvmCross's MvxBindingContext (Cirrious.MvvmCross.Binding.BindingContext): hands its data
// context to every binding registered with it.
using System;
using System.Collections.Generic;
using Cirrious.MvvmCross.Binding.Bindings;

namespace Cirrious.MvvmCross.Binding.BindingContext
{
    public class MvxBindingContext : IMvxBindingContext
    {
        private readonly List<IMvxUpdateableBinding> _bindings = new List<IMvxUpdateableBinding>();
        private object _dataContext;

        public MvxBindingContext(object dataContext = null)
        {
            _dataContext = dataContext;
        }

        public event EventHandler DataContextChanged;

        public object DataContext
        {
            get { return _dataContext; }
            set
            {
                if (ReferenceEquals(_dataContext, value))
                    return;
                _dataContext = value;
                foreach (var binding in Snapshot())
                    binding.DataContext = value;
                var handler = DataContextChanged;
                if (handler != null)
                    handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The target is ignored here; MvvmCross keeps it with each binding so that the bindings of
        /// one target can be cleared on their own.
        /// </summary>
        public void RegisterBinding(object target, IMvxUpdateableBinding binding)
        {
            lock (_bindings)
            {
                _bindings.Add(binding);
            }
            binding.DataContext = _dataContext;
        }

        public void ClearAllBindings()
        {
            foreach (var binding in Snapshot())
                binding.Dispose();
            lock (_bindings)
            {
                _bindings.Clear();
            }
        }

        private List<IMvxUpdateableBinding> Snapshot()
        {
            lock (_bindings)
            {
                return new List<IMvxUpdateableBinding>(_bindings);
            }
        }
    }
}
