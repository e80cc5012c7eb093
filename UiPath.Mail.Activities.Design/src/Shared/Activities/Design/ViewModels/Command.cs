using System;
using System.Windows.Input;

namespace UiPath.Shared.Activities.Design.ViewModels
{
    /// <summary>
    /// A command that runs the given action and can always run.
    /// </summary>
    internal class Command : ICommand
    {
        private readonly Action _execute;

        public Command(Action execute)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => _execute();
    }
}
