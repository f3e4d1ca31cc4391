using System.Globalization;

namespace Ralnelix.Tek.Utilities
{
    public static class EnvironmentData
    {
        /// <summary>
        /// The current culture's long date pattern.
        /// </summary>
        public static string LongDateFormat => CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern;
    }
}
