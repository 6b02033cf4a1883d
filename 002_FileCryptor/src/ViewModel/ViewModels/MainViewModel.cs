/*
 * Backs the main window: its commands let the user pick a file or folder to process, add or remove
 * shell context-menu entries and the .filecryptor extension, open settings, and toggle a shortcut
 * flag. Every picked path goes through the same hand-off: a ProgressWindow opens at the view's
 * window position, becomes the application's main window, the view's window closes, and the path
 * passes to the progress window's ProgressViewModel. The language, the mouse-button swap and the
 * parallel-deflate option are read when the view model is built.
 */
using AbCommons.Commands;
using AbCommons.ViewModels;
using AbDefault;
using AbGui.Controls.Dialogs.AbMessageBox;
using AbGui.Controls.Dialogs.AbMessageBox.Enums;
using AbTelemetry;
using FileCryptor.Model;
using FileCryptor.View.Views;
using FileCryptor.View.Windows;
using Ookii.Dialogs.Wpf;
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;

namespace FileCryptor.ViewModel.ViewModels
{
    public class MainViewModel : BaseViewModel
    {
        private readonly MainView _view;
        private bool _isGerman;
        private bool _shortcutActivated;
        private bool _isSwapButtons;
        /// <summary>
        /// Captured once in the constructor, so changing the setting later does not affect this
        /// instance; EncryptOrExtract passes it on.
        /// </summary>
        private readonly bool _isParallelDeflateThreshold;

        #region Commands

        public ICommand EncryptFolderCommand
        {
            get; private set;
        }

        public ICommand EncryptFileCommand
        {
            get; private set;
        }

        public ICommand RegisterCommand
        {
            get; private set;
        }

        public ICommand UnregisterCommand
        {
            get; private set;
        }

        public ICommand ShowSettingsCommand { get; set; }
        #endregion

        #region Properties

        public bool IsGerman
        {
            get => _isGerman;
            private set
            {
                _isGerman = value;
                InvokePropertyChanged();
            }
        }

        /// <summary>
        /// Static, so each new MainViewModel replaces the command the previous one set.
        /// </summary>
        public static ICommand ShortcutCommand { get; set; }

        public bool ShortcutActivated
        {
            get => _shortcutActivated;
            private set
            {
                _shortcutActivated = value;
                InvokePropertyChanged();
            }
        }

        public bool IsSwapButtons
        {
            get => _isSwapButtons;
            private set
            {
                _isSwapButtons = value;
                InvokePropertyChanged();
            }
        }
        #endregion

        public MainViewModel(MainView view)
        {
            _view = view;

            ShortcutCommand = new RelayCommand(ShortcutCommandExecute);
            EncryptFolderCommand = new RelayCommand(EncryptFolderButtonExecute);
            EncryptFileCommand = new RelayCommand(EncryptFileButtonExecute);
            RegisterCommand = new RelayCommand(RegisterButtonExecute);
            UnregisterCommand = new RelayCommand(UnregisterButtonExecute);
            ShowSettingsCommand = new RelayCommand(ShowSettingsExecute);

            // Called once by hand so IsGerman matches the current language before any change event
            // fires.
            Language_LanguageChanged(AbstractApplication.Language.SelectedLanguage);
            AbstractApplication.Language.LanguageChanged += Language_LanguageChanged;
            // SystemParameters.SwapButtons is true when the left and right mouse buttons are
            // swapped; it is read only here, not tracked afterwards.
            IsSwapButtons = SystemParameters.SwapButtons;
            _isParallelDeflateThreshold = App.Settings.IsParallelDeflateThreshold;
        }

        #region Functionality

        private void ShortcutCommandExecute(object obj)
        {
            AbTelemetryFacade.AddLocalEventTelemetry("secret", "shortcutFound", false);
            // Each execution flips the flag, so a second use of the shortcut turns it off again.
            ShortcutActivated = !ShortcutActivated;
        }

        private void ShowSettingsExecute(object obj)
        {
            var dialog = new SettingsView();

            AbMessageBox.ShowDialog(parent: Application.Current.MainWindow, content: dialog);
        }

        private void Language_LanguageChanged(AbLanguage.Model.LanguageMeta newLanguage)
        {
            // Exact, case-sensitive match on the English language name; any other language,
            // including a regional variant with a different English name, sets it false.
            IsGerman = newLanguage.EnglishName.Equals("German");
        }

        #region Encryption Functions

        private void EncryptFileButtonExecute(object obj)
        {
            // The filter has two entries, all files first and .filecryptor files second, so the
            // dialog opens on all files.
            var dialog = new VistaOpenFileDialog
            {
                Filter = AbstractApplication.Language.GetTranslation("FileCryptor.Filter.AllFiles") + " (*.*)|*.*" + "|" +
                         AbstractApplication.Language.GetTranslation("FileCryptor.Filter.FcrFiles") + " (*.filecryptor)|*.filecryptor"
            };

            // The telemetry event and the hand-off happen only when the user confirms a non-blank
            // file name; cancelling does nothing.
            if (dialog.ShowDialog() == true && !string.IsNullOrWhiteSpace(dialog.FileName))
            {
                AbTelemetryFacade.AddLocalEventTelemetry("functionality", "encryptFileButton", false);
                EncryptOrExtract(dialog.FileName);
            }
        }

        private void EncryptFolderButtonExecute(object obj)
        {
            // Recorded before the dialog opens, so it is counted even when the user cancels.
            AbTelemetryFacade.AddLocalEventTelemetry("functionality", "encryptFolderButton", false);

            var dialog = new VistaFolderBrowserDialog();

            if (dialog.ShowDialog() == true && !string.IsNullOrWhiteSpace(dialog.SelectedPath))
            {
                EncryptOrExtract(dialog.SelectedPath);
            }
        }

        public void EncryptOrExtract(string path)
        {
            var progressWindow = CreateProgressWindow();
            // The progress window becomes the main window before the old one closes, so the window
            // being closed is no longer the application's main window.
            Application.Current.MainWindow = progressWindow;

            // This must come after CreateProgressWindow, which reads this same window's Top and
            // Left.
            Window.GetWindow(_view)
                  .Close();

            (progressWindow.DataContext as ProgressViewModel).EncryptOrExtract(path, "-dbl", _isParallelDeflateThreshold);
        }

        /// <summary>
        /// Unlike EncryptOrExtract, this always passes false for the parallel-deflate option and
        /// refuses paths already ending in .filecryptor (case-insensitive).
        /// </summary>
        public void Encrypt(string path)
        {
            if (!string.IsNullOrEmpty(path) && !path.EndsWith(".filecryptor", StringComparison.OrdinalIgnoreCase))
            {
                var progressWindow = CreateProgressWindow();
                Application.Current.MainWindow = progressWindow;

                Window.GetWindow(_view)
                      .Close();

                (progressWindow.DataContext as ProgressViewModel).EncryptOrExtract(path, "-dbl", false);
            }
            else
            {
                // Reached for an already encrypted path and also for a null or empty path.
                AbMessageBox.ShowDialog(App.GetResource("FileCryptor.DoubleEncryption"), null,
                                        MessageBoxButton.OK, AbMessageBoxImage.Information);
            }
        }

        #endregion

        #region Context Menu Functions

        private void RegisterButtonExecute(object obj)
        {
            // The file and folder context-menu entries use the same localized label.
            Registrator.RegisterInFileContextMenu(App.GetResource("FileCryptor.EncryptWithFC"));
            Registrator.RegisterInFolderContextMenu(App.GetResource("FileCryptor.EncryptWithFC"));
            // The icon paths come from the executable's folder, not the current working directory.
            Registrator.RegisterForFileExtension(".filecryptor", App.GetResource("FileCryptor.DecryptWithFC") ,System.Windows.Forms.Application.StartupPath + "\\Assets\\icon.ico", System.Windows.Forms.Application.StartupPath + "\\Assets\\FileCryptor.ico");
        }

        private void UnregisterButtonExecute(object obj)
        {
            // Undoes the three registrations made by RegisterButtonExecute, including the
            // .filecryptor extension.
            Registrator.UnregisterFromFileContextMenu();
            Registrator.UnregisterFromFolderContextMenu();
            Registrator.UnregisterFileExtension(".filecryptor");
        }
        #endregion

        #endregion

        private ProgressWindow CreateProgressWindow()
        {
            // The new window takes the view window's top-left corner, so it appears where the main
            // window was.
            return new ProgressWindow
            {
                Top = Window.GetWindow(_view).Top,
                Left = Window.GetWindow(_view).Left
            };
        }
    }
}
