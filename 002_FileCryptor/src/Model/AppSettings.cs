/*
 * Extends BaseSettings with the app's saved values: an encryption counter, password generator
 * options, an encryption format number and two flags. Load goes through the generic base loader.
 */
using AbCommons.Models;

namespace FileCryptor.Model
{
    public class AppSettings : BaseSettings
    {
        public AppSettings(string path)
            : base(path)
        {
        }

        public AppSettings()
        {
        }

        public int EncryptionCount { get; set; }

        public FileCryptor.Model.Password.PasswordGeneratorOptions PasswordGeneratorOptions { get; set; } = new FileCryptor.Model.Password.PasswordGeneratorOptions();

        public int EncryptVersion { get; set; } = 0;

        public bool TrailShown { get; set; } = false;

        public bool IsParallelDeflateThreshold { get; set; } = false;

        /// <summary>
        /// Declared with new to hide the base Load, so callers get an AppSettings instead of the
        /// base type.
        /// </summary>
        public static new AppSettings Load(string filePath)
            => BaseSettings.Load<AppSettings>(filePath);
    }
}
