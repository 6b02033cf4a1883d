using System.Windows;
using FileCryptor.ViewModel.ViewModels;

namespace FileCryptor.View.Windows
{
    /// <summary>
    /// Asks for the password: twice when locking, once when unlocking. A password box cannot be
    /// bound, so its text goes to the view model on each change, and comes back through the view
    /// model's events.
    /// </summary>
    public partial class PasswordBoxDialog : Window
    {
        public PasswordBoxDialog(string filename, bool isExtracting)
        {
            InitializeComponent();
            var viewModel = new PasswordBoxViewModel(filename, isExtracting);
            viewModel.OnPassword1ExtraordinaryChanged += (sender, e) => Password1Box.Password = e.Value;
            viewModel.OnPassword2ExtraordinaryChanged += (sender, e) => Password2Box.Password = e.Value;
            DataContext = viewModel;
        }

        private PasswordBoxViewModel ViewModel => (PasswordBoxViewModel)DataContext;

        private void OnPassword1Changed(object sender, RoutedEventArgs e)
            => ViewModel.Password1 = Password1Box.Password;

        private void OnPassword2Changed(object sender, RoutedEventArgs e)
            => ViewModel.Password2 = Password2Box.Password;

        /// <summary>
        /// Validates the password again, so that the dialog shows why it stays open.
        /// </summary>
        private void OnConfirm(object sender, RoutedEventArgs e)
        {
            ViewModel.Password1 = ViewModel.Password1;
            if (!string.IsNullOrEmpty(ViewModel.Password1) && (ViewModel.IsExtracting || ViewModel.Password1 == ViewModel.Password2))
            {
                DialogResult = true;
            }
        }
    }
}
