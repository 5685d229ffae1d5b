/*
 * A sorted set built on SortedList that stores each item as both key and value and enumerates the
 * values in key order; adding a duplicate throws, as SortedList.Add does.
 */
namespace TORLAFEN.API.Bases {
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    internal class Set<T> : SortedList<T, T>, IEnumerable<T>, System.Collections.IEnumerable {
        public void Add(T item) {
            base.Add(item, item);
        }

        public new IEnumerator<T> GetEnumerator() {
            return base.Values.GetEnumerator();
        }
    }
}
