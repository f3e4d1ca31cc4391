/*
 * Name-keyed dictionary of project objects that adds id-based lookup, next-id calculation and
 * name-sorted enumeration.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Ralnelix.Structural.ModelData
{
    public class ProjectCollectionBase<T> : Dictionary<string, T> where T : ProjectObjectBase
    {
        /// <summary>
        /// Keys by Name and silently skips a second item with the same Name.
        /// </summary>
        public new void Add(T item)
        {
            if (!ContainsKey(item.Name))
            {
                Add(item.Name, item);
            }
        }

        /// <summary>
        /// Scans every value without stopping, so with duplicate Ids the last one enumerated wins;
        /// returns null when none matches.
        /// </summary>
        public T this[int id]
        {
            get
            {
                T foundItem = default(T);
                IEnumerator en = Values.GetEnumerator();
                en.Reset();
                while (en.MoveNext())
                {
                    T item = (T)en.Current;
                    if (item.Id == id)
                    {
                        foundItem = item;
                    }
                }

                return  foundItem;
            }
        }

        /// <summary>
        /// Ignores id once the collection has items: stored ids 3 and 7 give 8 whatever is passed.
        /// </summary>
        public int CheckAndGetId(int id)
        {
            int finalId = id;
            if (Count > 0)
            {
                finalId = (this.Max(e => e.Value.Id)) + 1;
            }
            return finalId;
        }

        public new IEnumerator GetEnumerator()
        {
            return new SortedList(this).Values.GetEnumerator();  //Always returns Values in ascending order.
        }
    }
}
