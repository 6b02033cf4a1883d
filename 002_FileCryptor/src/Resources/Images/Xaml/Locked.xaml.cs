/*
 * Code-behind for a WPF user control whose content lives in its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;

namespace FileCryptor.Resources.Images.Xaml
{
    /// <summary>
    /// Interaction logic for Locked.xaml
    /// </summary>
    public partial class Locked : UserControl
    {
        public Locked()
        {
            // Creates the elements described by the markup; skipping this leaves the control
            // blank.
            this.InitializeComponent();
        }
    }
}
