// Stand-in for the maker's AbCommons library: what a settings screen needs of the settings.
namespace AbCommons.Interfaces
{
    public interface ISettings
    {
        void Save();
    }
}
