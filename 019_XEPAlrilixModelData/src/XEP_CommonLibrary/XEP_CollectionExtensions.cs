/*
 * Adds an IsEmpty test to any collection; calling it on a null collection throws
 * NullReferenceException.
 */
using System.Collections.Generic;

namespace XEP_CommonLibrary.Extensions
{
    public static class XEP_CollectionExtensions
    {
        public static bool IsEmpty<T>(this ICollection<T> collection)
        {
            return collection.Count == 0;
        }
    }
}
