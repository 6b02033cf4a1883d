/*
 * A command that can always run and, when executed, shuts down the current WPF application with
 * exit code 1.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace FileCryptor.ViewModel.Commands
{
    public class CloseApplicationCommand : ICommand
    {
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            Application.Current.Shutdown(1);
        }

        /// <summary>
        /// Executability never changes, so the accessors drop every subscriber.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add {}
            remove {}
        }
    }
}
