// Stand-in for MvvmCross's event-to-command target bindings (Cirrious.MvvmCross.Binding.Bindings.Target):
// "Click SomeCommand" executes the command when the view raises the event, if the command can execute;
// for Click the view's Enabled follows the command's CanExecute.
using System;
using System.Reflection;
using System.Windows.Input;

namespace Cirrious.MvvmCross.Binding.Bindings.Target
{
    public class MvxEventCommandTargetBinding : IMvxTargetBinding
    {
        private readonly object _target;
        private readonly EventInfo _event;
        private readonly Delegate _handler;
        private readonly PropertyInfo _enabled;
        private ICommand _command;

        public MvxEventCommandTargetBinding(object target, EventInfo targetEvent)
        {
            _target = target;
            _event = targetEvent;
            _handler = Delegate.CreateDelegate(_event.EventHandlerType, this,
                typeof (MvxEventCommandTargetBinding).GetMethod("OnTargetEvent", BindingFlags.NonPublic | BindingFlags.Instance));
            _event.AddEventHandler(target, _handler);
            if (targetEvent.Name == "Click")
            {
                _enabled = MvxBindingValues.FindProperty(target.GetType(), "Enabled");
                if (_enabled != null && (!_enabled.CanWrite || _enabled.PropertyType != typeof (bool)))
                    _enabled = null;
            }
        }

        public event Action<object> ValueChanged;

        public Type TargetType
        {
            get { return typeof (ICommand); }
        }

        public MvxBindingMode DefaultMode
        {
            get { return MvxBindingMode.OneWay; }
        }

        public void SetValue(object value)
        {
            if (_command != null)
                _command.CanExecuteChanged -= OnCanExecuteChanged;
            _command = value as ICommand;
            if (_command != null)
                _command.CanExecuteChanged += OnCanExecuteChanged;
            OnCanExecuteChanged(null, EventArgs.Empty);
        }

        private void OnCanExecuteChanged(object sender, EventArgs args)
        {
            if (_enabled != null)
                _enabled.SetValue(_target, _command != null && _command.CanExecute(null));
        }

        private void OnTargetEvent(object sender, EventArgs args)
        {
            if (_command != null && _command.CanExecute(null))
                _command.Execute(null);
        }

        public void Dispose()
        {
            _event.RemoveEventHandler(_target, _handler);
            if (_command != null)
                _command.CanExecuteChanged -= OnCanExecuteChanged;
        }
    }
}
