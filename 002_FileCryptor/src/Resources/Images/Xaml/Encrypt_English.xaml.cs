/*
 * Code-behind for a WPF user control whose content is defined in its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;

namespace FileCryptor.Resources.Images.Xaml
{
    /// <summary>
    /// Interaction logic for Encrypt_English.xaml
    /// </summary>
    public partial class Encrypt_English : UserControl
    {
        public Encrypt_English()
        {
            // Builds the control's elements from that markup; without this call nothing renders.
            this.InitializeComponent();
        }
    }
}
