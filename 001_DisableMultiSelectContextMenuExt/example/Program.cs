using System;
using System.Linq;
using System.Windows.Forms;
using DisableMultiSelectContextMenuExtension;

namespace ContextMenuExample
{
    /// <summary>
    /// Plays Explorer: hands the selected paths to the extension, asks for its menu, prints each
    /// item and, with --click, clicks the enabled ones.
    /// Usage: ContextMenuExample [--click] path [path ...]
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var click = args.Contains("--click");
            var extension = new DisableMultiSelect();
            extension.Initialize(args.Where(arg => arg != "--click"));

            var menu = extension.QueryContextMenu();
            if (menu == null)
            {
                Console.WriteLine("The extension shows no menu.");
                return;
            }

            foreach (ToolStripItem item in menu.Items)
            {
                Console.WriteLine($"{item.Text} (enabled: {item.Enabled})");
                if (click && item.Enabled)
                {
                    item.PerformClick();
                }
            }
        }
    }
}
