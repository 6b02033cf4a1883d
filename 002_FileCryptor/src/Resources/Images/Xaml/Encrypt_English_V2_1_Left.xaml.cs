/*
 * Code-behind for a WPF user control whose content is declared in its paired XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;

namespace FileCryptor.Resources.Images.Xaml
{
    /// <summary>
    /// Interaction logic for Encrypt_English_V2_1_Left.xaml
    /// </summary>
    public partial class Encrypt_English_V2_1_Left : UserControl
    {
        public Encrypt_English_V2_1_Left()
        {
            // Creates the elements described in that markup; skipping it leaves the control empty.
            this.InitializeComponent();
        }
    }
}
