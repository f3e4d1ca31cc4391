/*
 * Rounding, clamping and tolerance-based comparisons for doubles, with a default tolerance of
 * 1e-6. The greater-than forms reuse the less-than forms with the arguments swapped.
 */
using System;

namespace Infrastructure.Geometry
{
    public static class GeometryUtils
    {
        /// <summary>
        /// Midpoints round away from zero, so at zero digits 1.5 becomes 2 and -1.5 becomes -2,
        /// instead of rounding to even.
        /// </summary>
        public static double Round(double value, int digits = 6)
        {
            return Math.Round(value, digits, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Clamps from above; a NaN value fails the comparison and is returned unchanged.
        /// </summary>
        public static double CorrectOnLimitMax(double value, double limit)
        {
            if (value > limit) return limit;

            return value;
        }

        public static double CorrectOnLimitMin(double value, double limit)
        {
            if (value < limit) return limit;

            return value;
        }

        public static bool IsEqual(double val1, double val2, double limit = 1e-6)
        {
            return Math.Abs(val2 - val1) <= limit;
        }

        public static bool IsZero(double val, double limit = 1e-6)
        {
            return IsEqual(val, 0, limit);
        }

        /// <summary>
        /// True only when val2 exceeds val1 by more than limit. So IsLessThan(1.0, 1.0000005) is
        /// false, while IsLessOrEqual(1.0000005, 1.0) is true.
        /// </summary>
        public static bool IsLessThan(double val1, double val2, double limit = 1e-6)
        {
            return val2 - val1 > limit;
        }

        public static bool IsLessOrEqual(double val1, double val2, double limit = 1e-6)
        {
            return val1 - val2 <= limit;
        }

        public static bool IsGreaterThan(double val1, double val2, double limit = 1e-6)
        {
            return IsLessThan(val2, val1, limit);
        }

        public static bool IsGreaterOrEqual(double val1, double val2, double limit = 1e-6)
        {
            return IsLessOrEqual(val2, val1, limit);
        }
    }
}
