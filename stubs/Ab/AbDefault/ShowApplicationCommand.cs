// Stand-in for the maker's AbDefault library: brings the main window back to the front.
using System;
using System.Windows;
using System.Windows.Input;

namespace AbDefault.ViewModel.Commands
{
    public class ShowApplicationCommand : ICommand
    {
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            var window = Application.Current.MainWindow;
            window.Show();
            if (window.WindowState == WindowState.Minimized)
            {
                window.WindowState = WindowState.Normal;
            }
            window.Activate();
        }

        public event EventHandler CanExecuteChanged
        {
            add {}
            remove {}
        }
    }
}
