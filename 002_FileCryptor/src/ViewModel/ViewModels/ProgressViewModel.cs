/*
 * Runs a single encrypt or extract job behind the progress window and mirrors its progress into
 * bindable properties. EncryptOrExtract picks the job from the path and argument, applies the
 * special-folder and trial checks, then asks for a password in a modal dialog before handing the
 * path and password to EncrypterModel. The encrypter's events arrive in handlers that push each
 * value onto the dispatcher captured in the constructor, so the view model has to be built on the
 * UI thread. WorkCompleted ends the job: success shows the check icon and closes the window after
 * about a second, while failure turns the exception into a message box. Several paths end the
 * process with Environment.Exit instead of returning.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using AbDefault;
using AbCommons.ViewModels;
using AbCommons.Commands;
using FileCryptor.Model;
using FileCryptor.Model.Events;
using FileCryptor.View.Windows;
using System.IO;
using Ionic.Zip;
using FileCryptor.View.Views;
using System.Windows.Threading;
using System.Windows;
using AbTelemetry;
using AbGui.Controls.Dialogs.AbMessageBox;
using AbGui.Controls.Dialogs.AbMessageBox.Enums;

namespace FileCryptor.ViewModel.ViewModels
{
    public class ProgressViewModel : BaseViewModel
    {

        public int Progress
        {
            get => _progress;
            // The setter never checks for equality, so each assignment raises change events for
            // both Progress and the derived ProgressString.
            set
            {
                _progress = value;
                InvokePropertyChanged(nameof(Progress));
                InvokePropertyChanged(nameof(ProgressString));
            }
        }
        public int ProgressMax
        {
            get => _progressMax;
            set
            {
                _progressMax = value;
                InvokePropertyChanged(nameof(ProgressMax));
                InvokePropertyChanged(nameof(ProgressString));
            }
        }

        public int ProgressFile
        {
            get => _progressFile;
            set
            {
                _progressFile = value;
                InvokePropertyChanged(nameof(ProgressFile));
                InvokePropertyChanged(nameof(ProgressFileString));
            }
        }
        public int ProgressMaxFile
        {
            get => _progressMaxFile;
            set
            {
                _progressMaxFile = value;
                InvokePropertyChanged(nameof(ProgressMaxFile));
                InvokePropertyChanged(nameof(ProgressFileString));
            }

        }

        public string CurrentFilename
        {
            get => _currentfilename;
            set
            {
                _currentfilename = value;
                InvokePropertyChanged(nameof(CurrentFilename));
            }
        }

        public string Archive
        {
            get => _archive;
            set
            {
                _archive = value;
                InvokePropertyChanged(nameof(Archive));
            }
        }

        public bool PlayLockAnimation
        {
            get => _playLockAnimation;
            set
            {
                _playLockAnimation = value;
                InvokePropertyChanged(nameof(PlayLockAnimation));
            }
        }

        public bool ShowCheckIcon
        {
            get => _showCheckIcon;
            set
            {
                _showCheckIcon = value;
                InvokePropertyChanged(nameof(ShowCheckIcon));
            }
        }

        /// <summary>
        /// Example: Progress 3 with ProgressMax 10 gives "3 / 10".
        /// </summary>
        public string ProgressString {
            get => Progress.ToString() +" / "+ ProgressMax.ToString();
        }

        public string ProgressFileString
        {
            // Only ProgressFile is shown, so a value of 42 reads "42 %" whatever ProgressMaxFile
            // holds.
            get => ProgressFile.ToString() + " %";
        }

        public ICommand CancelCommand { get; set; }

        private readonly ProgressView _view;
        private readonly EncrypterModel _encrypter;
        private readonly Dispatcher _dispatcher;

        private int _progress;
        private int _progressMax;
        private int _progressFile;
        /// <summary>
        /// Starts at 100, so file progress is treated as a percentage until the encrypter reports
        /// another maximum.
        /// </summary>
        private int _progressMaxFile = 100;
        private bool _playLockAnimation;
        private bool _showCheckIcon;

        private string _currentfilename = "";
        private string _archive = "";

        public ProgressViewModel(ProgressView view)
        {
            // Captures the dispatcher of the constructing thread. Every progress handler marshals
            // through it, so construction must happen on the UI thread.
            _dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _view = view;
            _encrypter = new EncrypterModel();
            _encrypter.ProgressChanged += Encrypter_ProgressChanged;
            _encrypter.ProgressMaxChanged += Encrypter_ProgressMaxChanged;
            _encrypter.ProgressFileChanged += Encrypter_ProgressFileChanged;
            _encrypter.ProgressMaxFileChanged += Encrypter_ProgressMaxFileChanged;
            _encrypter.ProgressFilenameChanged += Encrypter_ProgressFilenameChanged;
            _encrypter.ProgressArchiveChanged += Encrypter_ProgressArchiveChanged;
            _encrypter.WorkCompleted += Encrypter_WorkCompleted;
            CancelCommand = new RelayCommand(CancelExecute);
        }

       

        private void CancelExecute(object obj)
        {
            _encrypter.Cancel();
        }

        public void EncryptOrExtract(string path, string param="", bool isParallelDeflateThreshold = false)
        {
            // Only an exact match with a special folder's path triggers the warning. Answering No
            // ends the process with code 0.
            if (IsSpecialFolder(path))
            {
                if(AbMessageBox.ShowDialog(App.GetResource("FileCryptor.SpecialFolder"), null, MessageBoxButton.YesNo, AbMessageBoxImage.Warning) == MessageBoxResult.No)
                {
                    Environment.Exit(0);
                    return;
                }
            }
            // A .filecryptor path is extracted only when the argument is exactly "-dbl"
            // (case-sensitive). Otherwise it falls through to the double-encryption warning at the
            // end.
            if (path.EndsWith(".filecryptor", StringComparison.OrdinalIgnoreCase) && param.Equals("-dbl"))
            {
                ExtractWithoutPathValidation(path, isParallelDeflateThreshold);
                return;
            }
            if (!string.IsNullOrEmpty(path) && !path.EndsWith(".filecryptor", StringComparison.OrdinalIgnoreCase))
            {
                // In expiring builds, encryption is refused once the trial has expired or ten
                // encryptions have been counted. Example: a count of 9 is raised to 10 and this
                // job runs, while a count of 10 stops the next attempt. The trial screen appears
                // only if TrailShown is false, and the process exits either way.
                if (AbstractApplication.AppInformation.Features.Expires)
                {
                    if (App.Settings.IsExpired || App.Settings.EncryptionCount >= 10)
                    {
                        if(!App.Settings.TrailShown)
                        {
                            Window.GetWindow(_view).Show();
                            (Application.Current as App).ShowTrialScreen();
                        }
                        Environment.Exit(0);
                        return;
                    }
                    else
                    {
                        App.Settings.EncryptionCount++;
                    }
                }

                EncryptWithoutPathValidation(path);
                return;
            }
            // Reached for a .filecryptor path without "-dbl", or for an empty path. An OK result
            // exits the process; any other result returns with no job started.
            if (AbMessageBox.ShowDialog(App.GetResource("FileCryptor.DoubleEncryption"), null, MessageBoxButton.OK, AbMessageBoxImage.Warning, null, null, null, null, true) == MessageBoxResult.OK)
            {
                Environment.Exit(0);
                return;
            }
        }

        private bool IsSpecialFolder(string path)
        {
            // Checks every SpecialFolder value with case-sensitive string equality, so a trailing
            // separator or different letter case does not count as a match.
            foreach (System.Environment.SpecialFolder specialFolder in Enum.GetValues(typeof(Environment.SpecialFolder)))
            {
                string specialPath = System.Environment.GetFolderPath(specialFolder);
                if (path.Equals(specialPath))
                    return true;
            }
            return false;
        }

        public  void ExtractWithoutPathValidation(string path, bool isParallelDeflateThreshold=false)
        {
            // The dialog runs in extract mode and blocks until closed. Only a true DialogResult
            // starts the job, using Password1. Any other result exits with code 0.
            PasswordBoxDialog passworBoxDialog = CreatePasswordBoxDialog(path, true);
            passworBoxDialog.ShowDialog();
            if (passworBoxDialog.DialogResult == true)
            {
                Window.GetWindow(_view).Show();
                ShowLockAnimation();
                _encrypter.Extract(path, (passworBoxDialog.DataContext as PasswordBoxViewModel).Password1, isParallelDeflateThreshold);
                return;
            }
            Environment.Exit(0);
        }

        public void EncryptWithoutPathValidation(string path)
        {
            // This mirrors ExtractWithoutPathValidation with the dialog in encrypt mode, and it
            // does not pass a parallel deflate flag.
            PasswordBoxDialog passworBoxDialog = CreatePasswordBoxDialog(path, false);
            passworBoxDialog.ShowDialog();
            if (passworBoxDialog.DialogResult == true)
            {
                Window.GetWindow(_view).Show();
                ShowLockAnimation();
                _encrypter.Encrypt(path, (passworBoxDialog.DataContext as PasswordBoxViewModel).Password1);
                return;
            }
            Environment.Exit(0);
        }

        private PasswordBoxDialog CreatePasswordBoxDialog(string filename, bool isExtracting)
        {
            // Places the dialog at the progress window's top-left corner.
            return new PasswordBoxDialog(filename, isExtracting)
            {
                Top = Window.GetWindow(_view).Top,
                Left = Window.GetWindow(_view).Left
            };
        }

        private void ShowLockAnimation()
        {
            // The flag is set on the calling thread straight away. The pool thread then clears the
            // check icon and sleeps one second, which only ties up that pool thread and does not
            // delay the job started after this call.
            PlayLockAnimation = true;
            ThreadPool.QueueUserWorkItem(c =>
            {
                ShowCheckIcon = false;
                PlayLockAnimation = true;
                Thread.Sleep(1000);
            });
        }

        private void ShowDoneImage()
        {
            // Swaps the lock animation for the check icon from a pool thread.
            ThreadPool.QueueUserWorkItem(c =>
            {
                PlayLockAnimation = false;
                ShowCheckIcon = true;
            });
        }

        private void Encrypter_WorkCompleted(object sender, EncrypterErrorEventArgs e)
        {
            // A null exception means success. The close is delayed by one second on a background
            // task so the check icon stays visible, and is then queued onto the UI thread together
            // with the trial screen, which appears only if it has not been shown.
            if(e.Exception == null)
            {
                ShowDoneImage();
                Task.Factory.StartNew(() =>
                {
                    Thread.Sleep(1000);
                    _dispatcher.BeginInvoke((ThreadStart)delegate
                    {
                        if(!App.Settings.TrailShown)
                        {
                            (Application.Current as App).ShowTrialScreen();
                        }
                        Window.GetWindow(_view).Close();
                    });
                });
            } else
            {
                AbstractApplication.Log.Error(e.Exception.ToString() +": "+ e.Exception.Message );
                AbstractApplication.Log.Error("Last path: " + CurrentFilename);

                string message = "";
                // The cases match in order, so FileNotFoundException must stay above IOException,
                // from which it derives. Otherwise a missing file would get the generic IO message
                // without the filename.
                switch (e.Exception)
                {
                    case UnauthorizedAccessException _:
                        // The access and missing-file messages are prefixed with the last reported
                        // filename and a blank line, so the user sees which file failed.
                        message = CurrentFilename +"\n\n";
                        message += App.GetResource("FileCryptor.AccessViolation");
                        break;
                    case BadPasswordException _:
                        message = App.GetResource("FileCryptor.BadPassword");
                        break;
                    case ZipException _:
                        message = App.GetResource("FileCryptor.ZipException");
                        break;
                    case FileNotFoundException _:
                        message = CurrentFilename + "\n\n";
                        message += App.GetResource("FileCryptor.FileNotFoundException");
                        break;
                    case IOException _:
                        message = App.GetResource("FileCryptor.IOException");
                        break;
                    default:
                        // Unmapped exception types are rethrown from this handler, so no message
                        // box is shown and the window is not closed here.
                        throw e.Exception;
                }

                AbstractApplication.Log.Error(message);

                // Invoke is synchronous, so the handler waits until the user dismisses the box and
                // the window has closed.
                _dispatcher.Invoke((ThreadStart)delegate
                {
                    AbGui.Controls.Dialogs.AbMessageBox.AbMessageBox.ShowDialog(message, App.GetResource("FileCryptor.Error"), MessageBoxButton.OK, AbMessageBoxImage.Error, null, null, null, null, true);
                    Window.GetWindow(_view).Close();
                });
            }
        }

        private void Encrypter_ProgressArchiveChanged(object sender, EncrypterStringEventArgs e)
        {
            // Each progress handler assigns its property synchronously on the UI thread. The cast
            // gives the lambda a concrete delegate type that Invoke accepts, and the lambda
            // returns the assigned value.
            _dispatcher.Invoke((Func<string>)(() =>Archive = e.Value));
        }

        private void Encrypter_ProgressFilenameChanged(object sender, EncrypterStringEventArgs e)
        {
            _dispatcher.Invoke((Func<string> )(() => CurrentFilename = e.Value));
        }

        private void Encrypter_ProgressMaxFileChanged(object sender, EncrypterIntEventArgs e)
        {
            _dispatcher.Invoke((Func<int>)(() => ProgressMaxFile = e.Value));
        }

        private void Encrypter_ProgressFileChanged(object sender, EncrypterIntEventArgs e)
        {
            _dispatcher.Invoke((Func<int>) (()=>ProgressFile = e.Value));
        }

        private void Encrypter_ProgressMaxChanged(object sender, EncrypterIntEventArgs e)
        {
            _dispatcher.Invoke((Func<int>)(() => ProgressMax = e.Value));
        }

        private void Encrypter_ProgressChanged(object sender, EncrypterIntEventArgs e)
        {
            // Because Invoke is synchronous, the encrypter's thread waits for each property update
            // and its change notifications before it continues.
            _dispatcher.Invoke((Func<int>)(() => Progress = e.Value));
        }
    }
}
