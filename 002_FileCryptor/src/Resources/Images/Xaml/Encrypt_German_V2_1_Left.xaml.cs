/*
 * Code-behind for a WPF user control whose visuals are declared entirely in XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;

namespace FileCryptor.Resources.Images.Xaml
{
    /// <summary>
    /// Interaction logic for Encrypt_German_V2_1_Left.xaml
    /// </summary>
    public partial class Encrypt_German_V2_1_Left : UserControl
    {
        public Encrypt_German_V2_1_Left()
        {
            // Instantiates the elements from that markup; omitting this call leaves the control
            // blank.
            this.InitializeComponent();
        }
    }
}
