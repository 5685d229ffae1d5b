/*
 * Read-only public wrapper around a private List<T>: outside code can index, count and enumerate,
 * while only code in the same assembly can add, remove, clear or sort. Enumeration hands out the
 * inner list's enumerator, so changing the list during a foreach over it throws as List<T> does.
 * Deriving from MarshalByRefObject means callers in another AppDomain get a proxy rather than a
 * copy.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace TORLAFEN.API.Bases
{
    [ComVisible(false)]
    public class BasicList<T> : System.MarshalByRefObject, IEnumerable<T>
    {
        private readonly List<T> _list = new List<T>();

        /// <summary>
        /// Lets assembly code start empty and fill the list later through Add or AddRange.
        /// </summary>
        internal BasicList()
        {
        }

        public BasicList(IEnumerable<T> items)
        {
            _list.AddRange(items);
        }

        public T this[int index]
        {
            get
            {
                return _list[index];
            }
        }

        public int Count
        {
            get
            {
                return _list.Count;
            }
        }
        internal void Add(T item)
        {
            _list.Add(item);
        }

        internal void Remove(T item)
        {
            _list.Remove(item);
        }

        internal void RemoveAll(System.Predicate<T> predicate)
        {
            _list.RemoveAll(predicate);
        }

        internal void Clear()
        {
            _list.Clear();
        }

        internal void AddRange(IEnumerable<T> collection)
        {
            _list.AddRange(collection);
        }

        internal void Sort(System.Comparison<T> comparison)
        {
            _list.Sort(comparison);
        }

        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _list.GetEnumerator();
        }
    }
}
