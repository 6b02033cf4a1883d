/*
 * Code-behind for a WPF user control whose visual content lives in its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;

namespace FileCryptor.Resources.Images.Xaml
{
    /// <summary>
    /// Interaction logic for Encrypt_German.xaml
    /// </summary>
    public partial class Encrypt_German : UserControl
    {
        public Encrypt_German()
        {
            // Builds the element tree from the markup; without it the control shows nothing.
            this.InitializeComponent();
        }
    }
}
