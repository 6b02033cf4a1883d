/*
 * Code-behind for a WPF user control whose content is defined in XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;

namespace FileCryptor.Resources.Images.Xaml
{
    /// <summary>
    /// Interaction logic for Share.xaml
    /// </summary>
    public partial class Share : UserControl
    {
        public Share()
        {
            // Loads the markup into this instance; without it the control shows nothing.
            this.InitializeComponent();
        }
    }
}
