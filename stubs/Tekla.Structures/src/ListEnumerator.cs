// Stand-in for the CAD host's Open API: the walk its enumerators share (catalog items, solid faces, loops and vertices,
// model objects, views) over a snapshot list.
using System.Collections;
using System.Collections.Generic;

namespace Tekla.Structures
{
    public abstract class ListEnumerator<T> : IEnumerator
        where T : class
    {
        private readonly List<T> _items;
        private int _index = -1;

        internal ListEnumerator(List<T> items)
        {
            _items = items;
        }

        public T Current => _index >= 0 && _index < _items.Count ? _items[_index] : null;

        object IEnumerator.Current => Current;

        internal int Count => _items.Count;

        public bool MoveNext() => ++_index < _items.Count;

        public void Reset() => _index = -1;
    }
}
