using System;
using System.Windows;
using System.Windows.Input;

namespace FileCryptor.ViewModel.Commands
{
    /// <summary>
    /// Command that minimizes the main window; it can always run, so CanExecuteChanged never needs
    /// to fire.
    /// </summary>
    public class MinimizeApplicationCommand : ICommand
    {
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            Application.Current.MainWindow.WindowState = WindowState.Minimized;
        }

        public event EventHandler CanExecuteChanged
        {
            add {}
            remove {}
        }
    }
}
