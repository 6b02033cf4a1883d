/*
 * Calls PasswordGenerator.Generate many times per case, because its output is random. The cases
 * check the length, a character from every required class, the exclusions, the ban on repetition,
 * and that no password begins or ends with a space.
 */
using System.Linq;
using FileCryptor.Model.Password;
using Xunit;

namespace Security.Tests
{
    public class PasswordGeneratorTests
    {
        /// <summary>
        /// Each case runs this often, so that a rule broken only by some random draws is likely to
        /// show.
        /// </summary>
        private const int Runs = 200;

        [Fact]
        public void GivesTheLengthWithEveryRequiredClass()
        {
            var options = new PasswordGeneratorOptions { Length = 8 };

            for (var i = 0; i < Runs; i++)
            {
                var password = PasswordGenerator.Generate(options);

                Assert.Equal(8, password.Length);
                foreach (var required in options.RequiredCharacterClasses)
                {
                    // Each required class is looked up as its character set, and at least one
                    // character of the password must come from it.
                    Assert.Contains(password, c => CharacterClasses.GetCharacters(required).Contains(c));
                }
            }
        }

        [Fact]
        public void NeverUsesLookAlikesOrExcludedCharacters()
        {
            var options = new PasswordGeneratorOptions { Length = 40, ExcludeLookAlikes = true, ExcludeChars = "abcXYZ" };

            for (var i = 0; i < Runs; i++)
            {
                var password = PasswordGenerator.Generate(options);

                // Both the built-in look-alike characters and the caller's ExcludeChars must stay
                // out.
                Assert.DoesNotContain(password, c => (CharacterClasses.LookAlikes + "abcXYZ").Contains(c));
            }
        }

        [Fact]
        public void RepeatsNoCharacterWhenRepetitionIsOff()
        {
            // Without repetition, 60 characters need 60 distinct characters in the allowed set.
            var options = new PasswordGeneratorOptions { Length = 60, AllowCharacterRepetition = false };

            for (var i = 0; i < Runs; i++)
            {
                var password = PasswordGenerator.Generate(options);

                // A count of distinct characters equal to the length means that no character
                // appears twice.
                Assert.Equal(password.Length, password.Distinct().Count());
            }
        }

        [Fact]
        public void NeverStartsOrEndsWithASpace()
        {
            // Digits, minus, underscore, brackets and the space: one character in 21 is a space.
            var options = new PasswordGeneratorOptions { Length = 3, AllowLowerCase = false, AllowUpperCase = false, AllowSpecial = false };
            options.ValidCharacters |= CharacterClass.Space;

            // The passwords are kept in a list, so that the checks below can look across every
            // run.
            var passwords = Enumerable.Range(0, Runs).Select(i => PasswordGenerator.Generate(options)).ToList();

            // The passwords are 3 long, so positions 0 and 2 are the first and the last.
            Assert.All(passwords, password => Assert.True(password[0] != ' ' && password[2] != ' ', $"'{password}'"));
            // At least one middle space must occur, which shows that spaces are drawn at all. At
            // one in 21, roughly nine or ten of the 200 runs should have one.
            Assert.Contains(passwords, password => password[1] == ' ');
        }
    }
}
