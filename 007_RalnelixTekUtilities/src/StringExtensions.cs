using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Ralnelix.Tek.Utilities
{
    /// <summary>
    /// Text rules of the mappers: a material or profile name is read as its family letters and its
    /// numbers ("HEA200" gives "hea" and [200]; "C30/37" gives "c" and [30, 37]).
    /// </summary>
    public static class StringExtensions
    {
        private static readonly Regex Number = new Regex(@"\d+(?:[.,]\d+)?", RegexOptions.Compiled);

        /// <summary>
        /// "1.5" and "1,5" alike, whatever the culture; no number gives 0 (the exchange file's rule).
        /// </summary>
        public static double ParseDoubleString(this string value) =>
            Structural.DataExchange.Utilities.Extensions.ParseDoubleString(value);

        /// <summary>
        /// The numbers in the text, in order ("S235" gives [235], "L100X10" gives [100, 10]).
        /// </summary>
        public static List<double> GetSpecification(this string text)
        {
            return Number.Matches(text ?? "").Cast<Match>()
                .Select(m => double.Parse(m.Value.Replace(',', '.'), CultureInfo.InvariantCulture))
                .ToList();
        }

        /// <summary>
        /// The numbers in the text, and (out) the letters before the first digit in lower case,
        /// the name's family ("IPE 300" gives "ipe").
        /// </summary>
        public static List<double> GetSpecificationWithAlphabets(this string text, out string alphabets)
        {
            var value = text ?? "";
            var firstDigit = value.IndexOfAny("0123456789".ToCharArray());
            var prefix = firstDigit < 0 ? value : value.Substring(0, firstDigit);
            alphabets = new string(prefix.Where(char.IsLetter).ToArray()).ToLowerInvariant();
            return value.GetSpecification();
        }

        /// <summary>
        /// How many leading characters the two texts share, ignoring case ("hea" and "he" give 2).
        /// </summary>
        public static int GetMatchCount(this string text, string other)
        {
            if (text == null || other == null)
                return 0;
            var count = 0;
            while (count < text.Length && count < other.Length
                   && char.ToLowerInvariant(text[count]) == char.ToLowerInvariant(other[count]))
                count++;
            return count;
        }

        /// <summary>
        /// The first whole number in the text ("PL20" gives 20); 0 when there is none.
        /// </summary>
        public static int GetInteger(this string text)
        {
            var match = Regex.Match(text ?? "", @"\d+");
            return match.Success && int.TryParse(match.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : 0;
        }

        /// <summary>
        /// True for an empty analysis material name or one that names the unknown material.
        /// </summary>
        public static bool IsUnknownMaterial(this string materialName)
        {
            return string.IsNullOrWhiteSpace(materialName)
                   || materialName.IndexOf("unknown", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// The member of T named by the text, ignoring case; default(T) when none is.
        /// </summary>
        public static T GetEnum<T>(this string text) where T : struct
        {
            return Enum.TryParse(text?.Trim(), true, out T value) ? value : default(T);
        }
    }
}
