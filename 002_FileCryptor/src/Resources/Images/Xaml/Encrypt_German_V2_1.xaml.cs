/*
 * Code-behind for a WPF user control whose appearance is defined by its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;

namespace FileCryptor.Resources.Images.Xaml
{
    /// <summary>
    /// Interaction logic for Encrypt_German_V2_1.xaml
    /// </summary>
    public partial class Encrypt_German_V2_1 : UserControl
    {
        public Encrypt_German_V2_1()
        {
            // Loads that markup so its named elements exist; call before touching any of them.
            this.InitializeComponent();
        }
    }
}
