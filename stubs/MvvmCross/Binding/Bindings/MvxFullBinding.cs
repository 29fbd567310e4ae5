// Stand-in for MvvmCross's MvxFullBinding (Cirrious.MvvmCross.Binding.Bindings): follows a dotted source
// path through INotifyPropertyChanged at every step, converts the value and sets the target on the UI
// thread; in two-way mode, the view's changes are converted back and set on the source property.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.Binding.Bindings.Target;

namespace Cirrious.MvvmCross.Binding.Bindings
{
    public class MvxFullBinding : IMvxUpdateableBinding
    {
        private readonly MvxBindingDescription _description;
        private readonly IMvxTargetBinding _target;
        private readonly MvxBindingMode _mode;
        private readonly string[] _steps;
        private readonly List<Tuple<INotifyPropertyChanged, PropertyChangedEventHandler>> _observed =
            new List<Tuple<INotifyPropertyChanged, PropertyChangedEventHandler>>();
        private readonly object _lock = new object();
        private object _dataContext;
        private object _leafObject;
        private PropertyInfo _leafProperty;
        private bool _disposed;

        public MvxFullBinding(object target, MvxBindingDescription description)
        {
            _description = description;
            // The path is split only at dots, so an indexed step such as Items[0] is looked up as
            // a property with that whole name and fails to the fallback value; MvvmCross itself
            // parses indexers in source paths.
            _steps = string.IsNullOrEmpty(description.SourcePath) ? new string[0] : description.SourcePath.Split('.');
            _target = MvxTargetBindingFactory.Create(target, description);
            // A target that gets no target binding is left unbound here with no warning, whereas
            // MvvmCross traces a warning for it and uses a null target binding.
            if (_target == null)
                return;
            _mode = description.Mode == MvxBindingMode.Default ? _target.DefaultMode : description.Mode;
            if (_mode == MvxBindingMode.TwoWay || _mode == MvxBindingMode.OneWayToSource)
                _target.ValueChanged += OnTargetValueChanged;
        }

        public object DataContext
        {
            get { return _dataContext; }
            set
            {
                _dataContext = value;
                UpdateTargetFromSource();
            }
        }

        private void UpdateTargetFromSource()
        {
            if (_target == null)
                return;
            object value;
            bool resolved;
            lock (_lock)
            {
                if (_disposed)
                    return;
                resolved = Rewire(out value);
            }
            if (_mode == MvxBindingMode.OneWayToSource)
                return;

            if (!resolved)
                value = _description.FallbackValue;
            else if (_description.Converter != null)
            {
                try
                {
                    value = _description.Converter.Convert(value, _target.TargetType, _description.ConverterParameter, CultureInfo.CurrentUICulture);
                }
                catch (Exception exception)
                {
                    Mvx.Warning("Binding: converter failed for {0}: {1}", _description.SourcePath, exception);
                    value = _description.FallbackValue;
                }
            }

            MvxMainThreadDispatchingObject.OnMainThread(() =>
            {
                if (_disposed)
                    return;
                try
                {
                    _target.SetValue(value);
                }
                catch (Exception exception)
                {
                    Mvx.Warning("Binding: setting {0} from {1} failed: {2}", _description.TargetName, _description.SourcePath, exception);
                }
            });
        }

        /// <summary>Walks the path from the data context, listening at every step; false where it breaks.</summary>
        private bool Rewire(out object value)
        {
            foreach (var observed in _observed)
                observed.Item1.PropertyChanged -= observed.Item2;
            _observed.Clear();
            _leafObject = null;
            _leafProperty = null;

            value = _dataContext;
            for (var i = 0; i < _steps.Length; i++)
            {
                if (value == null)
                    return false;
                var step = _steps[i];
                var notifying = value as INotifyPropertyChanged;
                if (notifying != null && _mode != MvxBindingMode.OneTime)
                {
                    PropertyChangedEventHandler handler = (sender, args) =>
                    {
                        if (string.IsNullOrEmpty(args.PropertyName) || args.PropertyName == step)
                            UpdateTargetFromSource();
                    };
                    notifying.PropertyChanged += handler;
                    _observed.Add(Tuple.Create(notifying, handler));
                }
                var property = MvxBindingValues.FindProperty(value.GetType(), step);
                if (property == null)
                {
                    Mvx.Warning("Binding: {0} has no property {1}", value.GetType().Name, step);
                    return false;
                }
                _leafObject = value;
                _leafProperty = property;
                try
                {
                    value = property.GetValue(value);
                }
                catch (TargetInvocationException exception)
                {
                    Mvx.Warning("Binding: reading {0} failed: {1}", step, exception.InnerException);
                    return false;
                }
            }
            return true;
        }

        private void OnTargetValueChanged(object value)
        {
            var leafObject = _leafObject;
            var leafProperty = _leafProperty;
            if (leafObject == null || leafProperty == null || !leafProperty.CanWrite)
                return;
            try
            {
                if (_description.Converter != null)
                    value = _description.Converter.ConvertBack(value, leafProperty.PropertyType, _description.ConverterParameter, CultureInfo.CurrentUICulture);
                leafProperty.SetValue(leafObject, MvxBindingValues.Coerce(value, leafProperty.PropertyType));
            }
            catch (Exception exception)
            {
                Mvx.Warning("Binding: setting {0} from {1} failed: {2}", _description.SourcePath, _description.TargetName, exception);
            }
        }

        public void Dispose()
        {
            lock (_lock)
            {
                _disposed = true;
                foreach (var observed in _observed)
                    observed.Item1.PropertyChanged -= observed.Item2;
                _observed.Clear();
            }
            if (_target != null)
                _target.Dispose();
        }
    }
}
