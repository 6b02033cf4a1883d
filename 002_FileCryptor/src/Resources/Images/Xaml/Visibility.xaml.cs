/*
 * Code-behind for a XAML user control that only loads its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace FileCryptor.Resources.Images.Xaml {
	public partial class Visibility : UserControl {
		public Visibility() {
			InitializeComponent();
		}
	}
}
