using System.Collections.Generic;
using System.Linq;

namespace ModelExchanger.Shared.Models.Infrastructure
{
    /// <summary>
    /// Shared first steps of the Equals implementations.
    /// </summary>
    public static class EquatableHelp
    {
        /// <summary>
        /// True when both arguments are the same instance (so they are equal without comparing
        /// their values).
        /// </summary>
        public static bool CheckObjectReference(object first, object second)
        {
            return ReferenceEquals(first, second);
        }

        /// <summary>
        /// True when both sequences are null, or both are present and hold the same number of
        /// elements; the elements themselves are compared by the caller.
        /// </summary>
        public static bool EqualIEnumerable<T>(IEnumerable<T> first, IEnumerable<T> second)
        {
            if (first == null || second == null)
            {
                return first == null && second == null;
            }

            return first.Count() == second.Count();
        }
    }
}
