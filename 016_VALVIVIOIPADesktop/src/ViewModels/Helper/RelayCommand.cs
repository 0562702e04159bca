/*
 * Adapts delegates to WPF's ICommand: Execute runs the supplied action, and CanExecute defers to
 * the optional predicate, allowing execution when none is given. Handlers added to
 * CanExecuteChanged are forwarded to CommandManager.RequerySuggested, so re-evaluation follows
 * WPF's global requery, and RaiseCanExecuteChanged requests one for all commands.
 */
using System;
using System.Diagnostics;
using System.Windows.Input;

namespace VALVIVIO.IPA.Desktop.ViewModels.Helper
{
    public class RelayCommand : ICommand
    {
        #region Fields

        private readonly Action<object> _execute;
        private readonly Predicate<object> _canExecute;

        #endregion

        #region Constructors

        public RelayCommand(Action<object> execute) : this(execute, null)
        {
        }

        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            // A null action is rejected here, so Execute never has to check it.
            if (execute == null)
                throw new ArgumentNullException("execute");

            _execute = execute;
            _canExecute = canExecute;
        }

        #endregion

        #region ICommand Members

        [DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute(parameter);
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }

        public void RaiseCanExecuteChanged()
        {
            CommandManager.InvalidateRequerySuggested();
        }

        #endregion
    }
}
