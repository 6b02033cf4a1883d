/*
 * Saves an AppSettings with changed values to a temporary file, loads it back, and checks that the
 * encryption count, the parallel-deflate flag and the password generator options come back
 * unchanged. It also checks that dropping digits and minus shapes the required character classes
 * before and after the round trip.
 */
using System.IO;
using FileCryptor.Model;
using FileCryptor.Model.Password;
using Xunit;

namespace Security.Tests
{
    public class AppSettingsTests
    {
        [Fact]
        public void KeepsWhatItHoldsAcrossSaveAndLoad()
        {
            // GetTempFileName creates an empty file; deleting it leaves a unique path with no file
            // behind it, so Load starts without saved settings.
            var path = Path.GetTempFileName();
            File.Delete(path);
            try
            {
                var settings = AppSettings.Load(path);
                settings.EncryptionCount = 7;
                settings.IsParallelDeflateThreshold = true;
                settings.PasswordGeneratorOptions.Length = 20;
                settings.PasswordGeneratorOptions.AllowMinus = false;
                settings.PasswordGeneratorOptions.AllowDigit = false;
                settings.PasswordGeneratorOptions.ExcludeLookAlikes = true;
                settings.PasswordGeneratorOptions.AllowCharacterRepetition = false;
                settings.Save();

                var loaded = AppSettings.Load(path);

                Assert.Equal(7, loaded.EncryptionCount);
                Assert.True(loaded.IsParallelDeflateThreshold);
                var options = loaded.PasswordGeneratorOptions;
                Assert.Equal(20, options.Length);
                Assert.False(options.AllowDigit);
                // Only AllowDigit was turned off, so this also shows that disallowing a class
                // clears its Require flag and that this survives the reload.
                Assert.False(options.RequireDigit);
                Assert.False(options.AllowMinus);
                Assert.True(options.ExcludeLookAlikes);
                Assert.False(options.AllowCharacterRepetition);
                Assert.Equal(settings.PasswordGeneratorOptions.ValidCharacters, options.ValidCharacters);
                // With digits and minus disallowed, the required list keeps lower and upper case
                // plus one combined special class holding only the underscore and brackets.
                Assert.Equal(new[] { CharacterClass.LowerCase, CharacterClass.UpperCase, CharacterClasses.Special | CharacterClass.Underscore | CharacterClass.Brackets },
                    settings.PasswordGeneratorOptions.RequiredCharacterClasses);
                Assert.Equal(settings.PasswordGeneratorOptions.RequiredCharacterClasses, options.RequiredCharacterClasses);
            }
            finally
            {
                // Runs even when an assertion fails, so no settings file is left in the temp
                // folder.
                File.Delete(path);
            }
        }
    }
}
