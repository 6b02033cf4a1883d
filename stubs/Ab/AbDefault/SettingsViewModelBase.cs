// Stand-in for the maker's AbDefault library: the base of a settings screen's view model. It takes
// what the screen is about; the program's own settings screen uses none of it.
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
        }
    }
}
