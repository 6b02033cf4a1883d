/*
 * Code-behind for a WPF user control whose visuals are described in its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;

namespace FileCryptor.Resources.Images.Xaml
{
    /// <summary>
    /// Interaction logic for ExtractFileLeft.xaml
    /// </summary>
    public partial class ExtractFileLeft : UserControl
    {
        public ExtractFileLeft()
        {
            // Loads those markup elements into this instance; omitting it leaves the control
            // empty.
            this.InitializeComponent();
        }
    }
}
