using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralnelix.Tek.Utilities
{
    public static class EnumExtensions
    {
        /// <summary>
        /// Each value of T once, in order of value (aliases give no extra entries).
        /// </summary>
        public static IEnumerable<T> GetEnums<T>() where T : struct
        {
            return Enum.GetValues(typeof(T)).Cast<T>().Distinct().ToList();
        }

        public static bool IsDefined<T>(int value) where T : struct
        {
            return Enum.IsDefined(typeof(T), value);
        }
    }
}
