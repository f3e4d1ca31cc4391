/*
 * Wraps the Guard checks as extension methods. Each one passes its receiver and name to the Guard
 * method of the same name and returns that method's result, so a check can be chained onto an
 * expression.
 */
using System.Collections.Generic;

namespace CSInfrastructure.CodeContracts
{
    /// <summary>
    /// The <see cref="Guard"/> checks in extension form.
    /// </summary>
    public static class GuardExtensions
    {
        public static T IsNotNull<T>(this T value, string name) => Guard.IsNotNull(value, name);

        public static string IsNotNullOrWhiteSpace(this string value, string name) => Guard.IsNotNullOrWhiteSpace(value, name);

        public static IEnumerable<T> HasAtLeastNElements<T>(this IEnumerable<T> values, int count, string name) =>
            Guard.HasAtLeastNElements(values, count, name);
    }
}
