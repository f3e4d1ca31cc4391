/*
 * Holds one named or unnamed attribute as text, converts it to double, int or bool using the
 * invariant culture, and writes it back in the file syntax. Save writes the name marker and then
 * the value, and Quote decides whether the value can stand bare or must be written as a quoted,
 * escaped string, so that XEP_EmdLine's tokenizer reads back the same text.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;

namespace XEP_AlrilixModelData.General.Impl
{
    /// <summary>
    /// One attribute of an element: written as " :Name value", or as " value" when unnamed.
    /// </summary>
    internal class XEP_EmdAttribute : IXEP_EmdAttribute
    {
        /// <summary>
        /// An unnamed attribute with an empty value, which Quote writes as a quoted empty string.
        /// </summary>
        public XEP_EmdAttribute()
        {
            Name = XEP_EmdFileConstants.c_noNameAttribut;
            Value = string.Empty;
        }

        public XEP_EmdAttribute(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }
        public string Value { get; set; }

        public double GetDoubleValue()
        {
            // The invariant culture makes "2.5" parse the same under any machine locale; Float
            // allows sign, decimal point and exponent, so "1.5E-3" gives 0.0015, while bad text
            // throws FormatException.
            return double.Parse(Value, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        public int GetIntValue()
        {
            return int.Parse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        public bool GetBoolValue()
        {
            // Case and surrounding whitespace are ignored, so " TRUE " gives true; a null Value is
            // treated as empty and so throws.
            switch ((Value ?? string.Empty).Trim().ToLowerInvariant())
            {
                case "1":
                case "true":
                    return true;
                case "0":
                case "false":
                    return false;
            }
            throw new System.FormatException("Not a boolean value: " + Value);
        }

        public void Save(TextWriter fileWriter)
        {
            // An unnamed attribute writes only its value, and the reader then stores it with no
            // name.
            if (Name != XEP_EmdFileConstants.c_noNameAttribut)
                fileWriter.Write(XEP_EmdFileConstants.c_atributValue + XEP_EmdFileConstants.c_atributStart + Name);
            fileWriter.Write(XEP_EmdFileConstants.c_atributValue + Quote(Value ?? string.Empty));
        }

        /// <summary>
        /// A value that could be read as something else (empty, with spaces, quotes, a leading ':' or
        /// '(' or a bare ')') is written as a quoted string.
        /// </summary>
        private static string Quote(string value)
        {
            // For example, "abc" stays bare, while "a b", "))" and "" are quoted, because the
            // reader would otherwise split them, count them as closers or lose them.
            bool plain = value.Length > 0 && !value.Any(c => char.IsWhiteSpace(c) || c == '"' || c == '\\')
                && !value.StartsWith(XEP_EmdFileConstants.c_atributStart) && !value.StartsWith("(") && value.Trim(')').Length > 0;
            if (plain)
                return value;

            // Only the quote, backslash, newline and carriage return are escaped, and the
            // tokenizer's backslash handling undoes exactly these.
            var sb = new StringBuilder(XEP_EmdFileConstants.c_attributeValueStringStart);
            foreach (char c in value)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    default: sb.Append(c); break;
                }
            }
            return sb.Append(XEP_EmdFileConstants.c_attributeValueStringStart).ToString();
        }
    }
}
