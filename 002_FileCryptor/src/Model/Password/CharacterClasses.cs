/*
 * Maps each character-class flag to its characters and defines common flag combinations.
 * GetCharacters joins the strings of every flag present in a combined value, and the password
 * generator builds its pools from the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace FileCryptor.Model.Password
{
    public static class CharacterClasses
    {
        /// <summary>
        /// The combinations are bitwise ORs. A class reached twice, such as Alphanumeric inside
        /// Printable7BitAscii, still counts only once when its characters are collected.
        /// </summary>
        public static readonly CharacterClass Alphabetic = CharacterClass.UpperCase | CharacterClass.LowerCase;
        public static readonly CharacterClass Alphanumeric = Alphabetic | CharacterClass.Digits;
        public static readonly CharacterClass ValidInDomain = Alphanumeric | CharacterClass.Minus | CharacterClass.Dot;
        public static readonly CharacterClass ValidInFileName = Alphanumeric | CharacterClass.Minus | CharacterClass.Dot | CharacterClass.Underscore | CharacterClass.Space;
        public static readonly CharacterClass Special = CharacterClass.Wildcards | CharacterClass.Slashes | CharacterClass.Quotes | CharacterClass.Dot | CharacterClass.OtherSpecial;
        public static readonly CharacterClass Printable7BitAscii = Alphanumeric | Special | CharacterClass.Minus | CharacterClass.Underscore | CharacterClass.Brackets;
        /// <summary>
        /// These are characters that are easy to mistake for one another. The password generator
        /// adds them to its exclusion list when look-alikes are to be avoided.
        /// </summary>
        public static readonly string LookAlikes = "0oOQl1I][|!";

        private static readonly IReadOnlyDictionary<CharacterClass, string> _characters = new Dictionary<CharacterClass, string>
        {
            { CharacterClass.UpperCase, "ABCDEFGHIJKLMNOPQRSTUVWXYZ" },
            { CharacterClass.LowerCase, "abcdefghijklmnopqrstuvwxyz" },
            { CharacterClass.Digits, "0123456789" },
            { CharacterClass.Minus, "-" },
            { CharacterClass.Underscore, "_" },
            { CharacterClass.Space, " " },
            { CharacterClass.Brackets, "(<{[]}>)" },
            { CharacterClass.Latin1Suppl, GetLatin1Supplement() },
            { CharacterClass.Wildcards, "*?" },
            { CharacterClass.Slashes, "\\/" },
            { CharacterClass.Quotes, "\"'" },
            { CharacterClass.Dot, "." },
            { CharacterClass.OtherSpecial, "!#$%&+,:;=@^|~`" },
        };

        /// <summary>
        /// Goes through every defined enum value and appends its string when all its bits are set
        /// in the argument. For example, Alphanumeric yields the uppercase letters, the lowercase
        /// letters and then the digits. Any enum value matched here must have an entry in the
        /// dictionary, or the lookup throws KeyNotFoundException.
        /// </summary>
        public static string GetCharacters(CharacterClass characterClass)
        {
            var result = new StringBuilder();
            foreach (CharacterClass value in Enum.GetValues(typeof(CharacterClass)))
            {
                if (characterClass.HasFlag(value))
                {
                    result.Append(_characters[value]);
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// Collects code points 161 through 254 minus 173, which is 94 − 1 = 93 characters. That
        /// matches the capacity given to the StringBuilder.
        /// </summary>
        private static string GetLatin1Supplement()
        {
            var result = new StringBuilder(93);
            for (var i = 161; i < 255; i++)
            {
                if (i != 173) // soft-hyphen
                {
                    result.Append(Convert.ToChar(i));
                }
            }

            return result.ToString();
        }
    }
}
