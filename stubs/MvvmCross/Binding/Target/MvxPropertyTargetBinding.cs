// Stand-in for MvvmCross's property target bindings (Cirrious.MvvmCross.Binding.Bindings.Target): sets a
// property of the view; when the view has an event that tells of the user's changes to it (TextChanged
// for Text, ...), the binding is two-way by default, reports them, and leaves an equal value as it is.
using System;
using System.Reflection;

namespace Cirrious.MvvmCross.Binding.Bindings.Target
{
    public class MvxPropertyTargetBinding : IMvxTargetBinding
    {
        private readonly object _target;
        private readonly PropertyInfo _property;
        private readonly EventInfo _changedEvent;
        private readonly Delegate _handler;
        private bool _settingValue;

        public MvxPropertyTargetBinding(object target, PropertyInfo property, string changedEventName = null)
        {
            _target = target;
            _property = property;
            if (changedEventName != null)
            {
                _changedEvent = target.GetType().GetEvent(changedEventName);
                _handler = Delegate.CreateDelegate(_changedEvent.EventHandlerType, this,
                    typeof (MvxPropertyTargetBinding).GetMethod("OnTargetChanged", BindingFlags.NonPublic | BindingFlags.Instance));
                _changedEvent.AddEventHandler(target, _handler);
            }
        }

        public event Action<object> ValueChanged;

        public Type TargetType
        {
            get { return _property.PropertyType; }
        }

        public MvxBindingMode DefaultMode
        {
            get { return _changedEvent != null ? MvxBindingMode.TwoWay : MvxBindingMode.OneWay; }
        }

        public void SetValue(object value)
        {
            value = MvxBindingValues.Coerce(value, _property.PropertyType);
            if (_changedEvent != null && Equals(_property.GetValue(_target), value))
                return;
            _settingValue = true;
            try
            {
                _property.SetValue(_target, value);
            }
            finally
            {
                _settingValue = false;
            }
        }

        private void OnTargetChanged(object sender, EventArgs args)
        {
            var handler = ValueChanged;
            if (!_settingValue && handler != null)
                handler(_property.GetValue(_target));
        }

        public void Dispose()
        {
            if (_changedEvent != null)
                _changedEvent.RemoveEventHandler(_target, _handler);
        }
    }
}
