// Stand-in for the maker's AbGui library: a message box that hands on to WPF's MessageBox, or
// shows the given content in a window of its own.
using System.Windows;
using AbGui.Controls.Dialogs.AbMessageBox.Enums;

namespace AbGui.Controls.Dialogs.AbMessageBox
{
    public static class AbMessageBox
    {
        public static MessageBoxResult ShowDialog(string message = null, string caption = null,
            MessageBoxButton button = MessageBoxButton.OK, AbMessageBoxImage image = AbMessageBoxImage.Information,
            Window parent = null, object content = null, MessageBoxResult? defaultResult = null,
            MessageBoxOptions? options = null, bool topmost = false)
        {
            if (content != null)
            {
                var window = new Window
                {
                    Title = caption ?? "",
                    Content = content,
                    Owner = parent,
                    Topmost = topmost,
                    SizeToContent = SizeToContent.WidthAndHeight,
                    ResizeMode = ResizeMode.NoResize,
                    WindowStartupLocation = parent == null ? WindowStartupLocation.CenterScreen : WindowStartupLocation.CenterOwner
                };
                return window.ShowDialog() == true ? MessageBoxResult.OK : MessageBoxResult.None;
            }

            // A topmost box without a parent gets a hidden topmost owner, so that it does not open
            // behind other windows.
            var owner = parent;
            if (owner == null && topmost)
            {
                owner = new Window { Topmost = true, ShowInTaskbar = false, WindowStyle = WindowStyle.None, Width = 0, Height = 0 };
                owner.Show();
            }

            try
            {
                var icon = (MessageBoxImage)image;
                return owner == null
                    ? MessageBox.Show(message, caption ?? "", button, icon, defaultResult ?? MessageBoxResult.None, options ?? MessageBoxOptions.None)
                    : MessageBox.Show(owner, message, caption ?? "", button, icon, defaultResult ?? MessageBoxResult.None, options ?? MessageBoxOptions.None);
            }
            finally
            {
                if (owner != parent)
                {
                    owner.Close();
                }
            }
        }
    }
}
