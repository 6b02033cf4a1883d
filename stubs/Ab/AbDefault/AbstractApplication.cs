// Stand-in for the maker's AbDefault library: the base of the program's Application, holding the
// language, the log and what the program is licensed for.
using System.Windows;
using AbLanguage;
using AbLog.Commons.Abstractions;

namespace AbDefault
{
    public abstract class AbstractApplication : Application
    {
        public static LanguageService Language { get; protected set; }

        public static AppInformation AppInformation { get; } = new AppInformation();

        public static FileLog Log { get; protected set; }
    }
}
