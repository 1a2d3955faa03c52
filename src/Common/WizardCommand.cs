/*
 * Two ICommand implementations that wrap delegates, one taking no argument and one taking a typed
 * argument. With no canExecute the command is always enabled, and CanExecuteChanged forwards to
 * CommandManager.RequerySuggested, so WPF asks CanExecute again on its own requery events.
 */
using System;
using System.Windows.Input;

namespace SyriZa
{
    public class WizardCommand : ICommand
    {
        private readonly Action execute;
        private readonly Func<bool> canExecute;

        public WizardCommand(Action execute, Func<bool> canExecute = null)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter) => canExecute?.Invoke() ?? true;

        public void Execute(object parameter) => execute?.Invoke();
    }

    public class WizardCommand<T> : ICommand
    {
        private readonly Action<T> execute;
        private readonly Func<T, bool> canExecute;

        public WizardCommand(Action<T> execute, Func<T, bool> canExecute = null)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        /// <summary>
        /// A parameter that is not a T, null included, is passed on as default(T); for an int
        /// command, a string parameter gives 0.
        /// </summary>
        public bool CanExecute(object parameter) => canExecute?.Invoke(parameter is T t ? t : default) ?? true;

        public void Execute(object parameter) => execute?.Invoke(parameter is T t ? t : default);
    }
}
