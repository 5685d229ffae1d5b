/*
 * Keeps items indexed twice: by ID in the inherited dictionary, and by their Key in a SortedList.
 * Items can be fetched either way and enumerated in Key order. Add, Update, Remove and Clear
 * change both indexes, the base part first. Enumerating this type walks the sort index directly,
 * not the ID-ordered view of the base class.
 */
namespace TORLAFEN.API.Bases
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public class IDKeyList<TKey, TSortKey, T> : IDList<TKey, T>, IEnumerable<T>
        where TKey : IComparable<TKey>
        where TSortKey : IComparable<TSortKey>
        where T : IDObject<TKey>, IKeyed<TSortKey>
    {
        protected SortedList<TSortKey, T> SortedList;

        public IDKeyList()
        {
            SortedList = new SortedList<TSortKey, T>();
        }

        /// <summary>
        /// The comparer orders only the sort index; IDs still use the base class's default
        /// comparer.
        /// </summary>
        public IDKeyList(IComparer<TSortKey> comparer)
        {
            SortedList = new SortedList<TSortKey, T>(comparer);
        }

        public T this[TSortKey key]
        {
            // Returns default(T), which is null for reference items, when no item has that Key.
            get { return SortedList.ContainsKey(key) ? SortedList[key] : default(T); }
        }

        public IList<T> Values => SortedList.Values;

        internal int Capacity
        {
            set
            {
                base.Capacity = value;
                SortedList.Capacity = value;
            }
            get
            {
                return base.Capacity;
            }
        }

        internal void Add(T item)
        {
            base.Add(item);
            // This runs after base.Add, which throws on a duplicate ID before the sort index is
            // touched. The indexer set overwrites any item already stored under the same Key, so
            // that Key then maps only to the later item while both stay in the ID dictionary.
            SortedList[item.Key] = item;
        }

        internal void Update(T item)
        {
            // The stored item is always replaced by the new instance and indexed again.
            if (ContainsKey(item.ID))
            {
                var current = Dictionary[item.ID];
                // The old entry is located by value, since its Key may have changed in place,
                // and must go before the item is indexed again under the new Key.
                var index = SortedList.IndexOfValue(current);
                if (index >= 0)
                {
                    SortedList.RemoveAt(index);
                }

                base.Remove(item.ID);
            }

            Add(item);
        }

        internal void Remove(TKey key)
        {
            if (!Dictionary.ContainsKey(key))
            {
                return;
            }

            var item = Dictionary[key];
            // Removes the sort entry by the stored item's current Key, then the ID entry.
            SortedList.Remove(item.Key);
            base.Remove(key);
        }

        internal void Clear()
        {
            base.Clear();
            SortedList.Clear();
        }

        /// <summary>
        /// foreach over this type uses these explicit implementations, so items come in Key order
        /// and the base class's enumerator counting is not used.
        /// </summary>
        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            return SortedList.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return SortedList.Values.GetEnumerator();
        }
    }
}
