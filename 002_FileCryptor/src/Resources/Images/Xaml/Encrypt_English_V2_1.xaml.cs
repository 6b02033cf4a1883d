/*
 * Code-behind for a WPF user control whose visuals come entirely from its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;

namespace FileCryptor.Resources.Images.Xaml
{
    /// <summary>
    /// Interaction logic for Encrypt_English_V2_1.xaml
    /// </summary>
    public partial class Encrypt_English_V2_1 : UserControl
    {
        public Encrypt_English_V2_1()
        {
            // Loads the markup into this instance; must run before any named element is used.
            this.InitializeComponent();
        }
    }
}
