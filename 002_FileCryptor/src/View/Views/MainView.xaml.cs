using System.Windows;
using System.Windows.Controls;
using FileCryptor.ViewModel.ViewModels;

namespace FileCryptor.View.Views
{
    /// <summary>
    /// The main view: the file and folder buttons, and a file or folder dropped on it is encrypted.
    /// </summary>
    public partial class MainView : UserControl
    {
        public MainView()
        {
            InitializeComponent();
            DataContext = new MainViewModel(this);
        }

        private void OnDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetData(DataFormats.FileDrop) is string[] paths && paths.Length > 0)
            {
                (DataContext as MainViewModel).Encrypt(paths[0]);
            }
        }
    }
}
