// Stand-in for the maker's AbCommons library: a command that runs the action it was made with.
using System;
using System.Windows.Input;

namespace AbCommons.Commands
{
    public class RelayCommand : ICommand
    {
        private readonly Action<object> _execute;

        public RelayCommand(Action<object> execute)
        {
            _execute = execute;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }

        public event EventHandler CanExecuteChanged
        {
            add {}
            remove {}
        }
    }
}
