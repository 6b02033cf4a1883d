// Stand-in for the maker's AbLanguage library: holds the program's texts by language and selects
// the language of the user's UI culture, English where the program has none for it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using AbLanguage.Model;

namespace AbLanguage
{
    public class LanguageService
    {
        private readonly Dictionary<string, Dictionary<string, string>> _texts;
        private LanguageMeta _selectedLanguage;

        /// <summary>
        /// Takes each language's texts by key, under the language's English name. They are copied,
        /// so that any thread may read them.
        /// </summary>
        public LanguageService(IDictionary<string, IDictionary> texts)
        {
            _texts = texts.ToDictionary(language => language.Key,
                language => language.Value.Keys.Cast<string>().ToDictionary(key => key, key => language.Value[key] as string));
            var uiLanguage = new CultureInfo(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName).EnglishName;
            _selectedLanguage = new LanguageMeta(_texts.ContainsKey(uiLanguage) ? uiLanguage : "English");
        }

        public event Action<LanguageMeta> LanguageChanged;

        public LanguageMeta SelectedLanguage
        {
            get => _selectedLanguage;
            set
            {
                _selectedLanguage = value;
                LanguageChanged?.Invoke(value);
            }
        }

        /// <summary>
        /// A key without a text in the selected language is returned as it is.
        /// </summary>
        public string GetTranslation(string key)
        {
            return _texts[SelectedLanguage.EnglishName].TryGetValue(key, out var text) ? text : key;
        }
    }
}
