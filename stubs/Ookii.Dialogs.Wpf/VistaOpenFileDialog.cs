// Stand-in for Ookii.Dialogs.Wpf (no package registry here serves it): hands on to WPF's own
// open-file dialog.
namespace Ookii.Dialogs.Wpf
{
    public class VistaOpenFileDialog
    {
        public string Filter { get; set; }

        public string FileName { get; set; }

        public bool? ShowDialog()
        {
            var dialog = new Microsoft.Win32.OpenFileDialog { Filter = Filter, FileName = FileName };
            var result = dialog.ShowDialog();
            FileName = dialog.FileName;
            return result;
        }
    }
}
