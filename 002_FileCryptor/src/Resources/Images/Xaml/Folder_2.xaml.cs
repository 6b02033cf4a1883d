/*
 * Code-behind for a WPF user control whose content is declared in XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;

namespace FileCryptor.Resources.Images.Xaml
{
    /// <summary>
    /// Interaction logic for Folder_2.xaml
    /// </summary>
    public partial class Folder_2 : UserControl
    {
        public Folder_2()
        {
            // Builds the visual tree from the markup; omitting it leaves the control empty.
            this.InitializeComponent();
        }
    }
}
