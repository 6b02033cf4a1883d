// Stand-in for the maker's AbGui library: the icon of a message box, as WPF's MessageBoxImage.
using System.Windows;

namespace AbGui.Controls.Dialogs.AbMessageBox.Enums
{
    public enum AbMessageBoxImage
    {
        Information = MessageBoxImage.Information,
        Warning = MessageBoxImage.Warning,
        Error = MessageBoxImage.Error
    }
}
