/*
 * Checks that the Allow and Require flags of PasswordGeneratorOptions keep each other consistent,
 * and how RequiredCharacterClasses is assembled from them.
 */
using FileCryptor.Model.Password;
using Xunit;

namespace Security.Tests
{
    public class PasswordGeneratorOptionsTests
    {
        [Fact]
        public void DisallowingAClassUnrequiresIt()
        {
            var options = new PasswordGeneratorOptions();

            // Starting from the defaults, this also clears RequireDigit and the Digits flag in
            // ValidCharacters.
            options.AllowDigit = false;

            Assert.False(options.RequireDigit);
            Assert.False(options.ValidCharacters.HasFlag(CharacterClass.Digits));
            // Minus, underscore and brackets have no entry of their own in this list; they are
            // folded into the one special entry.
            Assert.Equal(new[] { CharacterClass.LowerCase, CharacterClass.UpperCase, CharacterClasses.Special | CharacterClass.Minus | CharacterClass.Underscore | CharacterClass.Brackets },
                options.RequiredCharacterClasses);
        }

        [Fact]
        public void RequiringAClassAllowsIt()
        {
            // Upper case starts out disallowed, so the Require setter below has to turn
            // AllowUpperCase back on.
            var options = new PasswordGeneratorOptions { AllowUpperCase = false };

            options.RequireUpperCase = true;

            Assert.True(options.AllowUpperCase);
            Assert.Contains(CharacterClass.UpperCase, options.RequiredCharacterClasses);
        }

        [Fact]
        public void TheRequiredSpecialClassTakesTheAllowedMinusUnderscoreAndBrackets()
        {
            var options = new PasswordGeneratorOptions { AllowMinus = false, AllowBrackets = false };

            // The defaults require lower case, upper case, digits and special, in that order; the
            // special entry keeps only the underscore that is still allowed.
            Assert.Equal(new[] { CharacterClass.LowerCase, CharacterClass.UpperCase, CharacterClass.Digits, CharacterClasses.Special | CharacterClass.Underscore }, options.RequiredCharacterClasses);

            options.RequireDigit = false;

            Assert.Equal(new[] { CharacterClass.LowerCase, CharacterClass.UpperCase, CharacterClasses.Special | CharacterClass.Underscore }, options.RequiredCharacterClasses);

            // Disallowing special removes the combined entry entirely, the still-allowed
            // underscore included.
            options.AllowSpecial = false;

            Assert.Equal(new[] { CharacterClass.LowerCase, CharacterClass.UpperCase }, options.RequiredCharacterClasses);
        }
    }
}
