using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using AbCommons.Models;
using AbDefault;
using AbGui.Controls.Dialogs.AbMessageBox;
using AbLanguage;
using AbLog.Commons.Abstractions;
using FileCryptor.Model;
using FileCryptor.Model.TrialScreen;
using FileCryptor.View.Windows;
using FileCryptor.ViewModel.ViewModels;

namespace FileCryptor
{
    /// <summary>
    /// Without an argument the main window opens; with a path (the Explorer menu, a double-click on
    /// an archive) the progress window takes it at once, the second argument being "-dbl" or none.
    /// </summary>
    public partial class App : AbstractApplication
    {
        public static AppSettings Settings { get; private set; }

        public static string GetResource(string key)
            => Language.GetTranslation(key);

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FileCryptor");
            Directory.CreateDirectory(folder);
            Log = new FileLog(Path.Combine(folder, "FileCryptor.log"));
            Settings = AppSettings.Load(Path.Combine(folder, "Settings.json"));
            // Kept at every exit, Environment.Exit included, so that the lock count raised before
            // the password dialog and the generator options edited in it stay.
            AppDomain.CurrentDomain.ProcessExit += (sender, args) => Settings.Save();
            Language = new LanguageService(new Dictionary<string, IDictionary>
            {
                { "English", (IDictionary)Resources["English"] },
                { "German", (IDictionary)Resources["German"] }
            });
            Resources.MergedDictionaries.Add((ResourceDictionary)Resources[Language.SelectedLanguage.EnglishName]);

            if (e.Args.Length == 0)
            {
                MainWindow = new MainWindow();
                MainWindow.Show();
                return;
            }

            var progressWindow = new ProgressWindow();
            MainWindow = progressWindow;
            (progressWindow.DataContext as ProgressViewModel).EncryptOrExtract(e.Args[0], e.Args.Length > 1 ? e.Args[1] : "", Settings.IsParallelDeflateThreshold);
        }

        public void ShowTrialScreen()
        {
            var trial = new FCTrialScreenParameter { DaysLeft = Settings.DaysLeft, MaxDays = BaseSettings.TrialDays };
            AbMessageBox.ShowDialog(caption: GetResource("FileCryptor.View.TrialScreen"), parent: MainWindow, content: trial);
        }
    }
}
