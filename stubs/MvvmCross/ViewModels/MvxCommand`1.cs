// Stand-in for MvvmCross's MvxCommand<T> (Cirrious.MvvmCross.ViewModels): an ICommand whose action takes
// the command parameter; Execute runs only when CanExecute.
using System;
using System.Windows.Input;

namespace Cirrious.MvvmCross.ViewModels
{
    public class MvxCommand<T> : MvxCommandBase, ICommand
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;

        public MvxCommand(Action<T> execute, Func<T, bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute(Cast(parameter));
        }

        public void Execute(object parameter)
        {
            if (CanExecute(parameter))
                _execute(Cast(parameter));
        }

        private static T Cast(object parameter)
        {
            // MvvmCross converts value-type parameters with Convert.ChangeType; this stub only
            // casts, so mismatched types throw.
            return parameter == null ? default(T) : (T) parameter;
        }
    }
}
