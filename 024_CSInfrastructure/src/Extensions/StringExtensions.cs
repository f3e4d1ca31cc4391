using System;

namespace CSInfrastructure.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// The Guid written in <paramref name="value"/>, or null when it holds none.
        /// </summary>
        public static Guid? ParseGuidAsInvariant(this string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return null;
            return Guid.TryParse(value.Trim(), out var result) ? result : (Guid?)null;
        }

        /// <summary>
        /// The enum value named (case ignored) in <paramref name="value"/>, or <paramref name="defaultValue"/>
        /// when it names none.
        /// </summary>
        public static TEnum ToEnum<TEnum>(this string value, TEnum defaultValue) where TEnum : struct, Enum
        {
            if (string.IsNullOrWhiteSpace(value))
                return defaultValue;
            return Enum.TryParse(value.Trim(), true, out TEnum result) && Enum.IsDefined(typeof(TEnum), result)
                ? result
                : defaultValue;
        }
    }
}
