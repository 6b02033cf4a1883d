/*
 * Defines combinable character-class flags, each on its own bit, so any set of classes fits in one
 * value.
 */
using System;

namespace FileCryptor.Model.Password {
    [Flags]
    public enum CharacterClass {
        UpperCase = 1,
        LowerCase = 1<<1,
        Digits = 1 << 2,
        Minus = 1 << 3,
        Underscore = 1 << 4,
        Space = 1 << 5,
        Brackets = 1 << 6,
        Latin1Suppl = 1 << 7,
        Wildcards = 1 << 8,
        Slashes = 1 << 9,
        Quotes = 1 << 10,
        Dot = 1 << 11,
        /// <summary>
        /// The highest flag is 1 &lt;&lt; 12, so all thirteen classes together give 8191.
        /// </summary>
        OtherSpecial = 1 << 12,
    }
}
