using FileCryptor;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace FileCryptor.Model
{
    /// <summary>
    /// Writes and deletes Explorer entries only under the current user's Software\Classes key,
    /// never under the machine-wide one.
    /// </summary>
    public static class Registrator
    {
        // Die Shell mitteilen, dass die Registry geändert wurde
        [DllImport("shell32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern void SHChangeNotify(uint wEventId, uint uFlags, IntPtr dwItem1, IntPtr dwItem2);
         
        // Registriert das Programm im Kontextmenü von Datein
        public static void RegisterInFileContextMenu(string showText)
            => RegisterToContextMenu($@"Software\Classes\*\shell\{Application.ProductName}", showText);

        // Registriert das Programm im Kontextmenü von Ordnern
        public static void RegisterInFolderContextMenu(string showText)
            => RegisterToContextMenu($@"Software\Classes\Directory\shell\{Application.ProductName}", showText);
        // Registriert das Programm im Explorer für eine bestimmte Dateierweiterung
        public static void RegisterForFileExtension(string fileExtension, string openText = "", string menuIconPath = "", string fileIconPath = "")
            => RegisterForFileExtension(fileExtension, Application.StartupPath + "\\" + Application.ProductName + ".exe", openText, menuIconPath, fileIconPath);
        
        // Entfernt den Eintrag aus dem Kontextmenü von Datein
        public static void UnregisterFromFileContextMenu()
            => DeleteRegistryEntry($@"Software\Classes\*\shell\{Application.ProductName}");

        public static void UnregisterFromFolderContextMenu()
            => DeleteRegistryEntry($@"Software\Classes\Directory\shell\{Application.ProductName}");
        /// <summary>
        /// The extension is expected with its leading dot, since it becomes the key name directly
        /// under Software\Classes.
        /// </summary>
        public static void UnregisterFileExtension(string extension)
            => DeleteRegistryEntry($@"Software\Classes\{extension}");
        
        // Überprüft ob eine Assositation bereits vorhanden ist
        private static bool IsAssociated(string extension)
        {
            var value = Microsoft.Win32.Registry.CurrentUser.OpenSubKey($@"Software\Classes\{extension}", false);
            return (value != null);
        }

        // Erstellt Keys für das Registrieren einer Dateierweiterung
        private static void RegisterForFileExtension(string extension, string applicationPath, string openText = "", string menuIconPath = "", string fileIconPath = "")
        {
            // Legt bei dopplelklick fest was geöffnet wird
            var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey($@"Software\Classes\{extension}\shell\open\command");
            // Unlike the context-menu command, this one appends -dbl, so the program can tell a
            // double-click launch apart from a menu launch.
            if (key != null) key.SetValue("", "\"" + applicationPath + "\" \"%1\" -dbl");

            // Ändert Openen in gewünschten Text
            key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey($@"Software\Classes\{extension}\shell\open", true);
            // The default value of the open key is the verb text Explorer shows in place of
            // "Open".
            if (key != null) key.SetValue("", openText);

            // Ändert im Kontextmenü von Dateien und Ordnern das Icon
            if (File.Exists(menuIconPath))
            {
                // Only existing menu entries get the icon; run the context-menu registration
                // first, or the icon is silently skipped.
                key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey($@"Software\Classes\*\shell\{Application.ProductName}", true);
                if (key != null) key.SetValue("Icon", menuIconPath);

                key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey($@"Software\Classes\Directory\shell\{Application.ProductName}", true);
                if (key != null) key.SetValue("Icon", menuIconPath);
            }

            // Ändert das Icon einer bestimmten Datei
            if (File.Exists(fileIconPath))
            {
                key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey($@"Software\Classes\{extension}\DefaultIcon");
                if (key != null) key.SetValue("", fileIconPath);
            }

            // Shell benachrichtigen
            SHChangeNotify(0x0800_0000 /* SHCNE_ASSOCCHANGED */, 0, IntPtr.Zero, IntPtr.Zero);
        }

        // Löscht ein Registryeintrag
        private static void DeleteRegistryEntry(string path)
        {
            try
            {
                // Removes the key with all its subkeys; a missing key or an access error is only
                // written to the console.
                Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(path);
            }
            catch (Exception e)
            {
                Console.WriteLine(e + " Fehlschlag");
            }
        }

        // Trägt das Program in das Kontextmenü ein
        private static void RegisterToContextMenu(string path, string showText)
        {
            try
            {
                var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(path);
                // The default value of this key is the menu text Explorer shows.
                if (key != null) key.SetValue("", showText);

                key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(path + @"\command");
                // The command points at ProductName.exe in the program's folder, quoted so that a
                // space in that path does not split it. Explorer replaces %1 with the clicked path.
                if (key != null) key.SetValue("", "\"" + Application.StartupPath + "\\" + Application.ProductName + ".exe\" \"%1\"");

                Console.WriteLine("Kontextmenü-Item hinzugefügt");

                Console.ReadLine();
            }
            catch (Exception e)
            {
                Console.WriteLine(e + " Fehlschlag");
            }
        }
    }
}
