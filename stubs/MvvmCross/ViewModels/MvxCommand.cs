// Stand-in for MvvmCross's MvxCommand (Cirrious.MvvmCross.ViewModels): an ICommand over an action and an
// optional can-execute test; Execute runs only when CanExecute, and CanExecuteChanged is raised on the UI thread.
using System;
using System.Windows.Input;

namespace Cirrious.MvvmCross.ViewModels
{
    public class MvxCommand : MvxCommandBase, ICommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public MvxCommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public bool CanExecute()
        {
            return _canExecute == null || _canExecute();
        }

        public bool CanExecute(object parameter)
        {
            return CanExecute();
        }

        public void Execute()
        {
            if (CanExecute())
                _execute();
        }

        public void Execute(object parameter)
        {
            Execute();
        }
    }
}
