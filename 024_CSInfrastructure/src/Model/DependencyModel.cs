using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CSInfrastructure.Attributes;
using CSInfrastructure.CodeContracts;

namespace CSInfrastructure.Model
{
    /// <summary>
    /// Holds elements grouped by their runtime type, and orders the types so that each type comes
    /// after the types it depends on (<see cref="DependsOnAttribute"/>).
    /// </summary>
    public class DependencyModel<T> where T : class
    {
        private readonly Dictionary<Type, IEnumerable<T>> model = new Dictionary<Type, IEnumerable<T>>();
        private readonly List<Type> typesInOrderOfAdding = new List<Type>();

        /// <summary>
        /// The elements by their runtime type.
        /// </summary>
        public IDictionary<Type, IEnumerable<T>> Model => model;

        /// <summary>
        /// The types of the added elements, each after every type it depends on, directly or through
        /// other types.
        /// </summary>
        public IEnumerable<Type> DependencyTree
        {
            get
            {
                var ordered = new List<Type>();
                var visited = new HashSet<Type>();
                foreach (var type in typesInOrderOfAdding)
                    Visit(type, visited, ordered);
                return ordered.Where(model.ContainsKey).ToList();
            }
        }

        public void AddElem(T elem)
        {
            Guard.IsNotNull(elem, nameof(elem));
            var type = elem.GetType();
            if (!model.TryGetValue(type, out var elements))
            {
                elements = new List<T>();
                model.Add(type, elements);
                typesInOrderOfAdding.Add(type);
            }

            ((List<T>)elements).Add(elem);
        }

        /// <summary>
        /// The elements of exactly this runtime type, or null when none was added.
        /// </summary>
        public IEnumerable<T> GetElements(Type type)
        {
            if (type == null)
                return null;
            return model.TryGetValue(type, out var elements) ? elements : null;
        }

        private static void Visit(Type type, ISet<Type> visited, IList<Type> ordered)
        {
            if (!visited.Add(type))
                return;

            foreach (var attribute in type.GetCustomAttributes<DependsOnAttribute>(true))
                foreach (var dependency in attribute.Types.Where(x => x != null))
                    Visit(dependency, visited, ordered);

            ordered.Add(type);
        }
    }
}
