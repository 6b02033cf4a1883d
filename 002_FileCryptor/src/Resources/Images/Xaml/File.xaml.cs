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
    /// Interaction logic for File.xaml
    /// </summary>
    public partial class File : UserControl
    {
        public File()
        {
            // Creates the elements from that markup; without this call the control renders empty.
            this.InitializeComponent();
        }
    }
}
