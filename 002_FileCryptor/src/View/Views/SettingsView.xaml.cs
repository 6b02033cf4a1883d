using System.Windows.Controls;
using FileCryptor.ViewModel.ViewModels;

namespace FileCryptor.View.Views
{
    /// <summary>
    /// The settings, each saved as soon as it changes.
    /// </summary>
    public partial class SettingsView : UserControl
    {
        public SettingsView()
        {
            InitializeComponent();
            DataContext = new SettingsViewModel();
        }
    }
}
