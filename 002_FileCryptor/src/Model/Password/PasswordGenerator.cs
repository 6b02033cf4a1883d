/*
 * Generates random passwords from a set of options. The constructor computes the allowed character
 * pool once. Each Generate call then fills positions with cryptographically random picks from that
 * pool, re-drawing any pick that breaks the whitespace or repetition rules. It discards and
 * rebuilds the whole password until every required class occurs in it. Length, repetition and
 * required classes are read from the options on each call, while the pool stays as built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace FileCryptor.Model.Password
{
    public class PasswordGenerator
    {
        private readonly PasswordGeneratorOptions _options;
        private readonly RNGCryptoServiceProvider _rng;
        /// <summary>
        /// Starts as the options' ExcludeChars. InitValidChars may append the look-alikes and
        /// remove duplicates.
        /// </summary>
        private string _excludeChars;

        private string _validChars;

        public PasswordGenerator(PasswordGeneratorOptions options)
        {
            _options = options;
            _excludeChars = _options.ExcludeChars;
            _rng = new RNGCryptoServiceProvider();
            InitValidChars();
        }

        public static string Generate(PasswordGeneratorOptions options)
        {
            var generator = new PasswordGenerator(options);
            return generator.Generate();
        }

        public string Generate()
            => Generate(_options.Length);

        /// <summary>
        /// Each required class must keep at least one character in the pool, or no attempt can pass
        /// and the loop never ends.
        /// </summary>
        public string Generate(int length)
        {
            var password = string.Empty;
            do
            {
                password = InternalGeneratePassword(length);
            } while (!ValidateRequiredChars(password, _options.RequiredCharacterClasses));

            return password;
        }

        /// <summary>
        /// Example: with Digits only and ExcludeLookAlikes set, "0123456789" loses '0' and '1' and
        /// leaves "23456789".
        /// </summary>
        private void InitValidChars()
        {
            var validChars = CharacterClasses.GetCharacters(_options.ValidCharacters);

            if (_options.ExcludeLookAlikes)
            {
                _excludeChars += CharacterClasses.LookAlikes;
            }

            if (!string.IsNullOrEmpty(_excludeChars))
            {
                _excludeChars = new string(_excludeChars.Distinct().ToArray());

                validChars = new string(validChars.Where(c => !_excludeChars.Contains(c)).ToArray());
            }

            _validChars = validChars;
        }

        /// <summary>
        /// Fills positions in order, so ValidateChar sees later slots still holding '\0'. That
        /// value is in no pool, so it never triggers the repetition check. Without repetition,
        /// length must not exceed the pool size, or a position can never be filled.
        /// </summary>
        private string InternalGeneratePassword(int length)
        {
            var passwordChars = new char[length];

            for (var i = 0; i < length; i++)
            {
                char newChar;
                do
                {
                    // An empty pool makes the range zero, and the modulo in GetRandomNumber then
                    // throws DivideByZeroException.
                    var nextCharInt = GetRandomNumber(0, _validChars.Length);
                    newChar = _validChars[nextCharInt];
                } while (!ValidateChar(newChar, i, passwordChars));

                passwordChars[i] = newChar;
            }

            return new string(passwordChars);
        }

        private static bool ValidateRequiredChars(string password, IEnumerable<CharacterClass> requiredChars)
        {
            foreach (var charClass in requiredChars)
            {
                var validChars = CharacterClasses.GetCharacters(charClass);
                if (password.IndexOfAny(validChars.ToCharArray()) < 0)
                {
                    return false;
                }
            }

            return true;
        }

        private bool ValidateChar(char newChar, int index, char[] pwSoFar)
        {
            if (_options.ValidCharacters.HasFlag(CharacterClass.Space))
            {
                // The last index is pwSoFar.Length − 1. With length 1, position 0 is both first
                // and last.
                if ((index == 0 || index == pwSoFar.Length - 1)
                    && char.IsWhiteSpace(newChar))
                {
                    return false; // disallow leading and trailing whitespace
                }
            }

            if (!_options.AllowCharacterRepetition && pwSoFar.Contains(newChar))
            {
                return false;
            }

            return true;
        }

        // http://stackoverflow.com/questions/3976616/how-to-generate-random-number-with-cryptorngcsp-in-c-sharp
        private int GetRandomNumber(int min, int max)
        {
            if (min > max)
            {
                throw new ArgumentOutOfRangeException();
            }

            var rnd = new byte[4]; // 32 bit
            _rng.GetBytes(rnd);
            var randomValue = BitConverter.ToInt32(rnd, 0);
            // The remainder of a signed int lies strictly between −range and range, so Math.Abs
            // maps it into [0, range). Example: range 62 and value −130 give −6, then 6, so the
            // result is min + 6.
            return (int)Math.Floor((double)(min + Math.Abs(randomValue % (max - min))));
        }
    }
}
