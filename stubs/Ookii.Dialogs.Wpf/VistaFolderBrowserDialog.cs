// Stand-in for Ookii.Dialogs.Wpf (no package registry here serves it): hands on to the Windows
// Forms folder browser.
using System.Windows.Forms;

namespace Ookii.Dialogs.Wpf
{
    public class VistaFolderBrowserDialog
    {
        public string SelectedPath { get; set; }

        public bool? ShowDialog()
        {
            using (var dialog = new FolderBrowserDialog { SelectedPath = SelectedPath })
            {
                var result = dialog.ShowDialog() == DialogResult.OK;
                SelectedPath = dialog.SelectedPath;
                return result;
            }
        }
    }
}
