/*
 * Extension helpers over project collections: lookups that return the Value of the first matching
 * entry, merges that let source objects replace target objects sharing a name or key, joins that
 * compare two collections, and numbering of new opening geometries. When nothing matches, a lookup
 * takes FirstOrDefault's default entry, so its Value is null. Name and key lookups trim the search
 * text and ignore case. The merges and joins read objects as a whole, and the lookups read them as
 * key/value entries.
 */
using Ralnelix.Structural.ModelData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralnelix.Structural.DataExchange.Utilities
{
    public static class ProjectCollectionExtensions
    {
        /// <summary>
        /// The id is padded to at least four digits, so 7 gives "Opening-0007" and 12345 gives
        /// "Opening-12345".
        /// </summary>
        private const string OpeningNameFormat = "Opening-{0:#######0000}";

        public static T FirstOrDefaultWithName<T>(this ProjectCollectionBase<T> collection, string name)
            where T :  ProjectObjectBase
        {
            // Null values are skipped by the null-conditional, and comparing with true turns the
            // resulting nullable bool into a plain match test.
            return collection.FirstOrDefault(x => x.Value?.Name.Equals(name.Trim(), StringComparison.OrdinalIgnoreCase) == true).Value;
        }

        public static T FirstOrDefaultWithCondition<T>(this ProjectCollectionBase<T> collection, Func<T, bool> condition)
            where T : ProjectObjectBase
        {
            return collection.FirstOrDefault(x => x.Value != null && condition(x.Value)).Value;
        }

        public static T FirstOrDefaultWithId<T>(this ProjectCollectionBase<T> collection, string id)
            where T : ProjectObjectBase
        {
            // The Id's string form must equal the trimmed id exactly, with an ordinal,
            // case-sensitive comparison.
            return collection.FirstOrDefault(t => t.Value.Id.ToString().Equals(id.Trim())).Value;
        }

        public static T FirstOrDefaultWithNameEndsWith<T>(this ProjectCollectionBase<T> collection, string name)
            where T :  ProjectObjectBase
        {
            return collection.FirstOrDefault(x => x.Value != null && EndsWithId(x.Value.Name, name.Trim())).Value;
        }

        public static T FirstOrDefaultWithKeyEndsWith<T>(this ProjectCollectionBase<T> collection, string key)
            where T :  ProjectObjectBase
        {
            return collection.FirstOrDefault(x => EndsWithId(x.Key, key.Trim())).Value;
        }

        // A suffix that starts with a digit must not follow another digit, so "12" does not match
        // "B112".
        private static bool EndsWithId(string text, string suffix)
        {
            // Tracing suffix "12": "A12" matches because 'A' is not a digit, and "12" alone
            // matches on equal length. A suffix starting with a non-digit, such as "-12", matches
            // "B1-12" with no boundary check.
            return text.EndsWith(suffix, StringComparison.OrdinalIgnoreCase)
                && (text.Length == suffix.Length || !char.IsDigit(suffix[0]) || !char.IsDigit(text[text.Length - suffix.Length - 1]));
        }

        public static T FirstOrDefaultWithKey<T>(this ProjectCollectionBase<T> collection, string key)
            where T :  ProjectObjectBase
        {
            return collection.FirstOrDefault(x => x.Key.Equals(key.Trim(), StringComparison.OrdinalIgnoreCase)).Value;
        }

        public static Member FirstOrDefaultMemberWithNode<T>(this ProjectCollectionBase<T> collection, Node node)
            where T : ProjectObjectBase
        {
            return collection.FirstOrDefault(x =>
            {
                // Values that are not Member are skipped, and a null node matches nothing, so the
                // method returns null.
                Member member = x.Value as Member;
                if (member == null || node == null) return false;
                // A member matches when either end node has the same Id as the given node.
                return (member.StartNode?.Id == node.Id || member.EndNode?.Id == node.Id);
            }).Value as Member;
        }

        public static void CopyCollection<T>(this ProjectCollectionBase<T> collection, ProjectCollectionBase<T> sourceCollection) 
            where T: ProjectObjectBase
        {
            foreach (T x in sourceCollection)
            {
              // The object's Name is used as the key for ContainsKey and Remove, so a source
              // object replaces a target entry with the same name.
              if (collection.ContainsKey(x.Name)) collection.Remove(x.Name);
              collection.Add(x);
            }
        }

        public static void CopyCollection<T>(this List<T> collection, List<T> sourceCollection)
            where T : ProjectObjectBase
        {
            // This name index is built from the target before the loop and is not updated inside
            // it. ToDictionary throws if two target items share a name.
            Dictionary<string, T> copiedSourceCollection = collection
                .ToDictionary(x => x.Name, x => x);

            foreach (T x in sourceCollection)
            {
                if (copiedSourceCollection.ContainsKey(x.Name)) collection.Remove(copiedSourceCollection[x.Name]);
                collection.Add(x);
            }
        }

        public static void CopyCollection<T>(this ProjectCollectionBase<T> collection, ProjectCollectionBase<T> sourceCollection, Func<T, string>  getKey)
            where T : ProjectObjectBase
        {
            // Both indexes are built with getKey, and ToDictionary throws ArgumentException if
            // either collection yields the same key twice.
            Dictionary<string, T> copiedSourceCollection = sourceCollection.Values
                .ToDictionary(x => getKey(x), x => x);

            Dictionary<string, T> copiedCollection = collection.Values
                .ToDictionary(x => getKey(x), x => x);

            foreach (KeyValuePair<string, T> pair in copiedSourceCollection)
            {
                // On a key collision the source object wins, and target objects whose key is
                // absent from the source are kept.
                if (copiedCollection.ContainsKey(pair.Key)) copiedCollection[pair.Key] = pair.Value;
                else copiedCollection.Add(pair.Key, pair.Value);
            }
            // The collection is cleared and refilled from the merged index, so its final content
            // is the union by key.
            collection.Clear();
            copiedCollection.Values.ToList().ForEach(collection.Add);
        }

        public static List<T> LeftOuterJoin<T>(this ProjectCollectionBase<T> collection, ProjectCollectionBase<T> sourceCollection)
                    where T : ProjectObjectBase
        {
            // The group join followed by DefaultIfEmpty and p == null keeps only the target
            // objects that have no same-name object in the source.
            var query = from old in collection.Values.Cast<T>()
                        join ne in sourceCollection.Values.Cast<T>() on old.Name equals ne.Name into props
                        from p in props.DefaultIfEmpty()
                        where p == null
                        select old;
            return query.ToList();
        }

        public static List<T> LeftOuterJoin<T>(this ProjectCollectionBase<T> collection, ProjectCollectionBase<T> sourceCollection, Func<T, string> getKey)
            where T : ProjectObjectBase
        {
            var query = from old in collection.Values.Cast<T>()
                        join ne in sourceCollection.Values.Cast<T>() on getKey(old) equals getKey(ne) into props
                        from p in props.DefaultIfEmpty()
                        where p == null
                        select old;
            return query.ToList();
        }

        public static List<T> Join<T>(this ProjectCollectionBase<T> collection, ProjectCollectionBase<T> sourceCollection)
                            where T : ProjectObjectBase
        {
            // Without a filter, the group join yields each target object exactly once, whether or
            // not the source has a match.
            var query = from old in collection.Values.Cast<T>()
                        join ne in sourceCollection.Values.Cast<T>() on old.Name equals ne.Name into props
                        select (old);
            return query.ToList();
        }

        public static Member2dGeometries Add(this ProjectCollectionBase<Member2dGeometries> openings, Member2d mem2D, Member2dGeometries opening)
        {
            // The id is one past the current count, so three existing openings give id 4 and the
            // name "Opening-0004".
            int id = openings.Count + 1;
            string name = string.Format(OpeningNameFormat, id);
            Member2dGeometries newOpening = new Member2dGeometries(id, name, mem2D, opening);
            openings.Add(newOpening);
            return newOpening;
        }
    }
}
