/*
 * Holds the state of the password dialog: two password fields checked by validation rules, reveal
 * and generate actions, and the dialog's button text. Setting either password runs the base
 * class's Validate, and the constructor attaches OnValidationEqualPasswords to OnValidation, which
 * returns the error list for the property being checked. Password1 is required, and Password2 must
 * equal a non-empty Password1. The Generate action fills both fields. The Reveal action flips
 * visibility and raises the two events with the current passwords, so subscribers can push the
 * values into their inputs. Cancel ends the whole process rather than closing the dialog.
 */
using AbCommons.Commands;
using AbCommons.ViewModels;
using AbTelemetry;
using FileCryptor.Model.Events;
using FileCryptor.Model.Password;
using FileCryptor.View.Windows;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Windows.Input;

namespace FileCryptor.ViewModel.ViewModels
{
    public class PasswordBoxViewModel : BaseViewModel
    {
        /// <summary>
        /// Raised only by RevealPasswordExecute, carrying the current Password1 text.
        /// </summary>
        public event EventHandler<EncrypterStringEventArgs> OnPassword1ExtraordinaryChanged;
        public event EventHandler<EncrypterStringEventArgs> OnPassword2ExtraordinaryChanged;

        public ICommand GeneratePasswordCommand { get; }
        public ICommand RevealPasswordCommand { get; }
        public ICommand KeyDepotCommand { get; }
        public ICommand CancelCommand { get; }

        public string Filename { get; }

        public bool IsExtracting { get; }

        public string ButtonText { get; }

        private bool _showPassword;
        public bool ShowPassword
        {
            get => _showPassword;
            set => SetProperty(ref _showPassword, value);
        }

        private string _password1 = "";
        [Required(ErrorMessage="FileCryptor.PasswordNeeded")]
        public string Password1
        {
            get => _password1;
            // The new value is validated first and stored next. Password2 is then revalidated,
            // because its equality rule reads the Password1 property; checking it before the store
            // would compare against the old password. Example: Password1 "abc" with Password2
            // "abc", then Password1 changes to "abd", and Password2 picks up the not-equal error
            // at once.
            set
            {
                Validate(value);
                _password1 = value;
                Validate(Password2, nameof(Password2));
                InvokePropertyChanged(nameof(Password1));
            }
        }

        private string _password2 = "";
        public string Password2
        {
            get => _password2;
            set
            {
                // Validation runs only when SetProperty reports that the value actually changed,
                // so assigning the same text again keeps the existing errors.
                if(SetProperty(ref _password2, value))
                    Validate(value);
            }
        }

        /// <summary>
        /// Read from the application settings when the view model is created;
        /// GeneratePasswordExecute passes it to the generator.
        /// </summary>
        public PasswordGeneratorOptions GeneratorOptions { get; } = App.Settings.PasswordGeneratorOptions;

        public PasswordBoxViewModel(string filename, bool isExtracting = false)
        {
            Filename = filename;
            // A true isExtracting means the dialog is unlocking an archive; ButtonText follows
            // from it.
            IsExtracting = isExtracting;
            GeneratePasswordCommand = new RelayCommand(GeneratePasswordExecute);
            RevealPasswordCommand = new RelayCommand(RevealPasswordExecute);
            KeyDepotCommand = new RelayCommand(KeyDepotExecute);
            CancelCommand = new RelayCommand(CancelExecute);
            OnValidation += OnValidationEqualPasswords;
            if (IsExtracting)
                ButtonText = App.GetResource("FileCryptor.Decrypt");
            else
                ButtonText = App.GetResource("FileCryptor.Encrypt");
        }

        private void CancelExecute(object obj)
        {   
            // Terminates the process immediately with the current exit code instead of returning a
            // dialog result to the caller.
            Environment.Exit(Environment.ExitCode);
        }

        private void KeyDepotExecute(object obj)
        {
            // Logs a local telemetry event before opening the KeyDepot window modally; this call
            // blocks until that window closes.
            AbTelemetryFacade.AddLocalEventTelemetry("advertisement", "advertisementLink_clicked", false);
            KeyDepotWindow l_keyDepotWindow = new KeyDepotWindow();
            l_keyDepotWindow.ShowDialog(); 
        }

        private List<string> OnValidationEqualPasswords(string propertyName, object value)
        {
            var errors = new List<string>();
            if (!string.IsNullOrEmpty(propertyName))
            {
                // An empty or null Password1 yields the required-password message, matching the
                // Required attribute on the property.
                if(propertyName.Equals("Password1") && string.IsNullOrEmpty(value as string))
                {
                    errors.Add(App.GetResource("FileCryptor.PasswordNeeded"));
                }
                // A mismatch is reported only once Password1 has text, so an empty first field
                // produces just one error, on Password1 itself. The comparison is case-sensitive
                // ordinal string equality.
                if (propertyName.Equals("Password2") && !string.IsNullOrEmpty(Password1) && !Password1.Equals(value as string))
                {
                    errors.Add(App.GetResource("FileCryptor.PasswordsNotEqual"));
                }
            }
            return errors;
        }

        private void GeneratePasswordExecute(object obj)
        {
            // Password1 is assigned before Password2, so Password2's validation compares against
            // the new password and finds no mismatch. ShowPassword is then set to true so the
            // generated value is visible.
            Password1 = PasswordGenerator.Generate(GeneratorOptions);
            Password2 = Password1;
            ShowPassword = true;
        }

        private void RevealPasswordExecute(object obj)
        {
            // Toggles visibility and then raises both events, so subscribers receive the current
            // texts after every toggle.
            ShowPassword = !ShowPassword;
            OnPassword1ExtraordinaryChanged?.Invoke(this, new EncrypterStringEventArgs(Password1));
            OnPassword2ExtraordinaryChanged?.Invoke(this, new EncrypterStringEventArgs(Password2));
        }
    }
}
