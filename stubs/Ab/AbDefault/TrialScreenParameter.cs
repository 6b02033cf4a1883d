// Stand-in for the maker's AbDefault library: what the trial screen shows of the trial period.
namespace AbDefault.Model.TrialScreen
{
    public class TrialScreenParameter
    {
        public int DaysLeft { get; set; }

        public int MaxDays { get; set; }
    }
}
