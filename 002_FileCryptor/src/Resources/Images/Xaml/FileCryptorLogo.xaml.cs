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
    /// Interaction logic for FileCryptorLogo.xaml
    /// </summary>
    public partial class FileCryptorLogo : UserControl
    {
        public FileCryptorLogo()
        {
            // Builds the elements defined in that markup; must run before any named element is
            // used.
            this.InitializeComponent();
        }
    }
}
