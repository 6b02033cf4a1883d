using System.Windows.Controls;

namespace FileCryptor.View.Views
{
    /// <summary>
    /// Shows the archive, the current file, both progress bars and the lock or check mark.
    /// </summary>
    public partial class ProgressView : UserControl
    {
        public ProgressView()
        {
            InitializeComponent();
        }
    }
}
