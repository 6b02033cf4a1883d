/*
 * Settings view model that adds one persisted option to the shared settings base.
 * IsParallelDeflateThreshold reads and writes App.Settings directly, raising change notification
 * and saving the settings on every set.
 */
using AbCommons.Interfaces;
using AbDefault;
using AbDefault.ViewModel.ViewModels.Settings;
using AbLanguage;
using AbLanguage.Model;
using AbLog.Commons.Abstractions;
using AbRegistration;
using FileCryptor.Model;

namespace FileCryptor.ViewModel.ViewModels
{
    public class SettingsViewModel : SettingsViewModelBase
    {
        public bool IsParallelDeflateThreshold { get => App.Settings.IsParallelDeflateThreshold;
            set
            {
                App.Settings.IsParallelDeflateThreshold = value;
                InvokePropertyChanged();
                App.Settings.Save();
            }
        }


        /// <summary>
        /// Everything else comes from the base, fed with the shared application services and the
        /// registered user's email.
        /// </summary>
        public SettingsViewModel() 
            : base(AbstractApplication.AppInformation, App.Settings, AbstractApplication.Log, AbstractApplication.Language, AbRegistrationFacade.GetUserEmail())
        {
        }
    }
}
