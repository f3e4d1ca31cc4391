using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Ralnelix.Structural.DataExchange.Enums;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.ModelData.Helpers;

namespace Ralnelix.Structural.DataExchange.Utilities
{
    public static class Extensions
    {
        public static List<Row> GetRows(this XElement element, XNamespace nameSpace, IXmlConstants xmlConstants)
        {
            return XmlHelpers.GetRows(element, nameSpace, xmlConstants);
        }

        /// <summary>
        /// Reads "1.5" and "1,5" alike, whatever the current culture; text that is no number gives 0.
        /// </summary>
        public static double ParseDoubleString(this string value)
        {
            return double.TryParse(value?.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out var result)
                ? result
                : 0.0;
        }

        /// <summary>
        /// "SolidRect" and "Solid_rect" give "Solid rect".
        /// </summary>
        public static string ToSentenceCase(this string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            var words = Regex.Replace(value.Replace('_', ' '), "(?<=[a-z0-9])(?=[A-Z])", " ");
            return char.ToUpperInvariant(words[0]) + words.Substring(1).ToLowerInvariant();
        }

        /// <summary>
        /// The code's Description text, e.g. "EC - EN".
        /// </summary>
        public static string ToDisplayName(this NationalCode nationalCode)
        {
            var field = typeof(NationalCode).GetField(nationalCode.OwnName());
            var description = field?.GetCustomAttributes(typeof(DescriptionAttribute), false)
                .OfType<DescriptionAttribute>().FirstOrDefault();
            return description?.Description ?? nationalCode.OwnName();
        }
    }

    public static class NationalCodeDescription
    {
        /// <summary>
        /// The code whose name or Description matches the text, ignoring case, spaces, "-" and "_";
        /// any other text gives EC_EN, the code the exchange file falls back to.
        /// </summary>
        public static NationalCode GetNationalCode(string text)
        {
            Func<string, string> strip = s => new string((s ?? "").Where(char.IsLetterOrDigit).ToArray()).ToLowerInvariant();
            var key = strip(text);
            foreach (NationalCode code in Enum.GetValues(typeof(NationalCode)))
            {
                if (strip(code.ToString()) == key || strip(code.ToDisplayName()) == key)
                    return code;
            }

            return NationalCode.EC_EN;
        }
    }
}
