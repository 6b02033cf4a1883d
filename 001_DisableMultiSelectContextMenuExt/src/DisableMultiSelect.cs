using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SharpShell.Attributes;
using SharpShell.SharpContextMenu;

namespace DisableMultiSelectContextMenuExtension
{
    /// <summary>
    /// Adds a FileCryptor item to the context menu, disabled if you have selected more than one file.
    /// </summary>
    [ComVisible(true)]
    [COMServerAssociation(AssociationType.AllFilesAndFolders)]
    public class DisableMultiSelect : SharpContextMenu
    {
        /// <summary>
        /// Determines whether this instance can show the context menu.
        /// </summary>
        /// <returns>
        /// <c>true</c> if this instance can show the context menu; otherwise, <c>false</c>.
        /// </returns>
        protected override bool CanShowMenu()
        {
            // The menu is always offered; multi-selection is handled by disabling the item instead
            // of hiding it.
            return true;
        }

        /// <summary>
        /// Creates the context menu. This can be a single menu item or a tree of them.
        /// </summary>
        /// <returns>
        /// The context menu for the shell context menu.
        /// </returns>
        protected override ContextMenuStrip CreateMenu()
        {
            var menu = new ContextMenuStrip();

            //Create an Item
            var itemCryptor = new ToolStripMenuItem
            {
                Name = "FileCryptor",
                Text = GetMenuItemCaption()
            };
            itemCryptor.Click += (sender, args) => StartFileCryptor();
            // The icon must sit beside the DLL; if it is missing, FromFile throws and menu
            // creation fails.
            itemCryptor.Image = Image.FromFile(GetCurrentDllDir() + "\\icon.ico");
            
            //Disable when many items are selected
            if (SelectedItemPaths.Count() > 1)
            {
                //Disable The Item
                itemCryptor.Enabled = false;
            }
            menu.Items.Add(itemCryptor);
            

            //Return the menu
            return menu;

        }

        private void StartFileCryptor() {
            // The exe is looked up one directory above the extension's own folder. Only the first
            // selected path is passed, quoted so paths with spaces stay one argument.
            Process.Start(GetCurrentDllDir() + "\\..\\FileCryptor.exe" , "\"" + SelectedItemPaths.First() + "\" -dbl");
        }

        private String GetMenuItemCaption() {
            String caption = "Encrypt with FileCryptor";
            // InstalledUICulture is the language the OS was installed with, not the current user's
            // display language.
            if (CultureInfo.InstalledUICulture.TwoLetterISOLanguageName.ToLower().Equals("de")) {
                caption = "Verschlüsseln mit FileCryptor";
            }
            // The caption choice rests only on the file extension, matched regardless of case, so
            // ".FILECRYPTOR" reads as decrypt.
            if (SelectedItemPaths.First().EndsWith(".filecryptor", StringComparison.OrdinalIgnoreCase)) {
                caption = "Decrypt with FileCryptor";
                if (CultureInfo.InstalledUICulture.TwoLetterISOLanguageName.ToLower().Equals("de")) {
                    caption = "Entschlüsseln mit FileCryptor";
                }
            }
            return caption;
        }

        private String GetCurrentDllDir() {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase).Replace("file:\\", "");
        }
    }
}
