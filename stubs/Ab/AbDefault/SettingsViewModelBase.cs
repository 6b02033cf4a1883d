// Stand-in for the maker's AbDefault library: the base of a settings screen's view model, holding
// what the screen is about.
using AbCommons.Interfaces;
using AbCommons.ViewModels;
using AbLanguage;
using AbLog.Commons.Abstractions;

namespace AbDefault.ViewModel.ViewModels.Settings
{
    public abstract class SettingsViewModelBase : BaseViewModel
    {
        protected SettingsViewModelBase(AppInformation appInformation, ISettings settings, FileLog log, LanguageService language, string email)
        {
            AppInformation = appInformation;
            Settings = settings;
            Log = log;
            Language = language;
            Email = email;
        }

        protected AppInformation AppInformation { get; }

        protected ISettings Settings { get; }

        protected FileLog Log { get; }

        protected LanguageService Language { get; }

        protected string Email { get; }
    }
}
