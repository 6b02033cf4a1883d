using System.Windows;

namespace FileCryptor.View.Windows
{
    /// <summary>
    /// The advertisement for KeyDepot; its button closes it.
    /// </summary>
    public partial class KeyDepotWindow : Window
    {
        public KeyDepotWindow()
        {
            InitializeComponent();
        }
    }
}
