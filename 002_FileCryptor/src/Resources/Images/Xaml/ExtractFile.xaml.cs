/*
 * Code-behind for a WPF user control whose content comes wholly from its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;

namespace FileCryptor.Resources.Images.Xaml
{
    /// <summary>
    /// Interaction logic for ExtractFile.xaml
    /// </summary>
    public partial class ExtractFile : UserControl
    {
        public ExtractFile()
        {
            // Builds the control's visual tree from the markup; without it nothing appears.
            this.InitializeComponent();
        }
    }
}
