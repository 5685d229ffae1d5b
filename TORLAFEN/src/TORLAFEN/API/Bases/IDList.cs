/*
 * Keys each item by its own ID, so callers pass only the item. UpdateID moves an item to a new ID
 * by removing it, renaming it and adding it again. The int-keyed variant orders IDs ascending.
 */
namespace TORLAFEN.API.Bases
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public class IDList<TKey, T> : KeyedList<TKey, T> where T : IDObject<TKey>
    {
        public IDList()
        {
        }

        public IDList(IComparer<TKey> comparer)
            : base(comparer)
        {
        }

        internal void Add(T item)
        {
            Add(item.ID, item);
        }

        internal void Update(T item)
        {
            Update(item.ID, item);
        }

        private void Add(TKey key, T item)
        {
            base.Add(key, item);
        }

        internal T UpdateID(TKey oldID, TKey newID)
        {
            var item = this[oldID];
            // An unknown oldID returns null and changes nothing.
            if (item == null)
            {
                return default(T);
            }

            // If newID is already taken, the Add below throws after the item has already been
            // removed and renamed.
            Remove(oldID);
            item.ID = newID;
            Add(item);

            return item;
        }
    }

    [ComVisible(false)]
    public class IDList<T> : IDList<int, T> where T : IDObject<int>
    {
        /// <summary>
        /// The static Comparer is initialised before any instance constructor runs, so it is set
        /// when passed here.
        /// </summary>
        public IDList() : base(Comparer)
        {
        }

        private static readonly ComparerImpl Comparer = new ComparerImpl();

        /// <summary>
        /// Deriving from MarshalByRefObject makes the comparer accessed through a proxy across
        /// application domain boundaries.
        /// </summary>
        private class ComparerImpl : MarshalByRefObject, IComparer<int>
        {
            public int Compare(int x, int y)
            {
                return x.CompareTo(y);
            }
        }
    }
}
