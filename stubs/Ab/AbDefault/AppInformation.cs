// Stand-in for the maker's AbDefault library: what the program is licensed for. This build is a
// trial, so it always expires.
namespace AbDefault
{
    public class AppInformation
    {
        public AppFeatures Features { get; } = new AppFeatures();
    }

    public class AppFeatures
    {
        public bool Expires { get; } = true;
    }
}
