// Stand-in for the maker's registration service, which is not rebuilt here: it knows no user.
namespace AbRegistration
{
    public static class AbRegistrationFacade
    {
        public static string GetUserEmail()
        {
            return null;
        }
    }
}
