/*
 * Computes how many of ten trial encryptions remain from the saved count, and the remaining trial
 * shares as percentages.
 */
namespace FileCryptor.Model.TrialScreen
{
    public class FCTrialScreenParameter : AbDefault.Model.TrialScreen.TrialScreenParameter
    {
        public int EncryptionsLeft { get => MaxEncryptions - App.Settings.EncryptionCount; }
        public int MaxEncryptions { get => 10; }
        /// <summary>
        /// Integer division: 3 used leaves 7, and 7·100/10 gives 70.
        /// </summary>
        public int EncryptionPercent { get => EncryptionsLeft * 100 / MaxEncryptions; }
        public int DaysPercent { get => DaysLeft * 100 / MaxDays; }
    }
}
