using System;
using System.Windows;
using System.Windows.Input;

namespace FileCryptor.ViewModel.Commands
{
    /// <summary>
    /// Command that maximizes the main window, or restores it when it is maximized; it can always
    /// run, so CanExecuteChanged never needs to fire.
    /// </summary>
    public class ToggleApplicationSizeCommand : ICommand
    {
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            var window = Application.Current.MainWindow;
            window.WindowState = window.WindowState == WindowState.Maximized ? WindowState.Normal : WindowState.Maximized;
        }

        public event EventHandler CanExecuteChanged
        {
            add {}
            remove {}
        }
    }
}
