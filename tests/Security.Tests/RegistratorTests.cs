/*
 * Tests that the Registrator's static methods write and remove the current user's context-menu and
 * file-association keys, by reading the registry back after each call. xUnit builds a new instance
 * for each test, so the constructor and Dispose wrap every fact. The constructor stops if any
 * entry already exists and records which parent keys are missing. Dispose then unregisters
 * everything and deletes those recorded parents.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using FileCryptor.Model;
using Microsoft.Win32;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// Registers and unregisters as MainViewModel's commands do, in the current user's registry,
    /// and leaves it as it was.
    /// </summary>
    public class RegistratorTests : IDisposable
    {
        // Application.ProductName as the program sees it; in the test runner it would name the runner.
        private static readonly string ProductName = typeof(Registrator).Assembly.GetCustomAttribute<AssemblyProductAttribute>().Product;
        /// <summary>
        /// Under Software\Classes, the "*" key holds shell verbs for every file type and Directory
        /// holds them for folders.
        /// </summary>
        private static readonly string FileMenuKey = $@"Software\Classes\*\shell\{ProductName}";
        private static readonly string FolderMenuKey = $@"Software\Classes\Directory\shell\{ProductName}";
        private const string AssociationKey = @"Software\Classes\.filecryptor";

        /// <summary>
        /// Parent keys that were absent before the test, so that Dispose can delete them again.
        /// </summary>
        private readonly string[] _parentsToRemove;

        public RegistratorTests()
        {
            // Stops before any registration, so the cleanup never deletes entries that were
            // present before the test.
            Assert.False(Exists(FileMenuKey) || Exists(FolderMenuKey) || Exists(AssociationKey));
            // Each level is checked on its own, because the two leaf parents can be missing while
            // Software\Classes exists.
            _parentsToRemove = new[] { @"Software\Classes", @"Software\Classes\*", @"Software\Classes\Directory" }.Where(key => !Exists(key)).ToArray();
        }

        public void Dispose()
        {
            Unregister();
            foreach (var key in _parentsToRemove)
            {
                // Passing false means no exception is thrown when a key is already gone, for
                // example a child removed with its deleted parent.
                Registry.CurrentUser.DeleteSubKeyTree(key, false);
            }
        }

        private static string Value(string key, string name = "")
        {
            using (var subKey = Registry.CurrentUser.OpenSubKey(key))
            {
                // Yields null when the key is missing or the value isn't a string; the empty name
                // reads the key's default value.
                return subKey?.GetValue(name) as string;
            }
        }

        private static bool Exists(string key)
        {
            using (var subKey = Registry.CurrentUser.OpenSubKey(key))
            {
                return subKey != null;
            }
        }

        private static void Unregister()
        {
            Registrator.UnregisterFromFileContextMenu();
            Registrator.UnregisterFromFolderContextMenu();
            Registrator.UnregisterFileExtension(".filecryptor");
        }

        [Fact]
        public void RegistersTheMenuEntriesAndTheAssociationAndUnregistersThem()
        {
            var menuIcon = Path.GetTempFileName();
            var fileIcon = Path.GetTempFileName();
            // Quoted so that a startup path with spaces stays one argument in the expected command
            // lines.
            var program = "\"" + System.Windows.Forms.Application.StartupPath + "\\" + ProductName + ".exe\"";
            try
            {
                Registrator.RegisterInFileContextMenu("Encrypt with FileCryptor");
                Registrator.RegisterInFolderContextMenu("Encrypt with FileCryptor");
                Registrator.RegisterForFileExtension(".filecryptor", "Decrypt with FileCryptor", menuIcon, fileIcon);

                foreach (var menuKey in new[] { FileMenuKey, FolderMenuKey })
                {
                    Assert.Equal("Encrypt with FileCryptor", Value(menuKey));
                    Assert.Equal(program + " \"%1\"", Value(menuKey + @"\command"));
                    Assert.Equal(menuIcon, Value(menuKey, "Icon"));
                }
                // Unlike the menu commands, the association's open command carries a trailing -dbl
                // argument.
                Assert.Equal(program + " \"%1\" -dbl", Value(AssociationKey + @"\shell\open\command"));
                Assert.Equal("Decrypt with FileCryptor", Value(AssociationKey + @"\shell\open"));
                Assert.Equal(fileIcon, Value(AssociationKey + @"\DefaultIcon"));

                Unregister();

                Assert.False(Exists(FileMenuKey) || Exists(FolderMenuKey) || Exists(AssociationKey));
            }
            finally
            {
                File.Delete(menuIcon);
                File.Delete(fileIcon);
            }
        }

        [Fact]
        public void WritesNoIconThatDoesNotExistAndAddsNoMenuEntryOfItsOwn()
        {
            // Neither icon path exists on disk, so DefaultIcon must not be written.
            Registrator.RegisterForFileExtension(".filecryptor", "Decrypt with FileCryptor", "missing-menu.ico", "missing-file.ico");

            Assert.Equal("Decrypt with FileCryptor", Value(AssociationKey + @"\shell\open"));
            Assert.False(Exists(AssociationKey + @"\DefaultIcon"));
            Assert.False(Exists(FileMenuKey) || Exists(FolderMenuKey));

            // Unregistering what is not there is only written to the console.
            Unregister();
            // A second call unregisters entries that are already gone and must not throw.
            Unregister();

            Assert.False(Exists(AssociationKey));
        }
    }
}
