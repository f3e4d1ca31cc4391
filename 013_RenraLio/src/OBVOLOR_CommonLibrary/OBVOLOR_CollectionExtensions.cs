using System;
using System.Collections.Generic;

namespace OBVOLOR_CommonLibrary.Extensions
{
    /// <summary>
    /// collection helpers
    /// </summary>
    public static class OBVOLOR_CollectionExtensions
    {
        /// <summary>
        /// invokes every action in order with the same arguments
        /// </summary>
        public static void Run<A, B>(this IEnumerable<Action<A, B>> actions, A a, B b)
        {
            foreach (var action in actions)
            {
                action(a, b);
            }
        }

        /// <summary>
        /// adds every item to the collection
        /// </summary>
        public static void Add<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                collection.Add(item);
            }
        }
    }
}
