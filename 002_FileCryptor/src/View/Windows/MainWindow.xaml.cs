using System.Windows;

namespace FileCryptor.View.Windows
{
    /// <summary>
    /// The window that holds MainView, with its own close, minimize and maximize buttons.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }
    }
}
