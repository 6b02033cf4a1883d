using System.Windows;
using FileCryptor.ViewModel.ViewModels;

namespace FileCryptor.View.Windows
{
    /// <summary>
    /// Holds the ProgressView, whose view model does the locking or unlocking.
    /// </summary>
    public partial class ProgressWindow : Window
    {
        public ProgressWindow()
        {
            InitializeComponent();
            DataContext = new ProgressViewModel(View);
        }
    }
}
