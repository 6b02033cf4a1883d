// Stand-in for the maker's AbLanguage library: names a language.
namespace AbLanguage.Model
{
    public class LanguageMeta
    {
        public LanguageMeta(string englishName)
        {
            EnglishName = englishName;
        }

        public string EnglishName { get; }
    }
}
