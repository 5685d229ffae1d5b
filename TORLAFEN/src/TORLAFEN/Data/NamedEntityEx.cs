using System.Collections.Generic;
using System.Diagnostics;


namespace TORLAFEN.Data
{
    /// <summary>
    /// A cacheable named entity that may not have a public int ID
    /// </summary>
    public abstract class NamedEntityEx : IDEntity, INameKey
    {
        /// <summary>
        /// The alternative key. This may not necessarily denote the named key in the database
        /// </summary>
        public abstract string Key { get; }

        /// <summary>
        /// Prints ID and the alternative Key, for example "5:ABC".
        /// </summary>
        [DebuggerStepThrough]
        public override string ToString()
        {
            return string.Format("{0}:{1}", ID, Key);
        }

        #region Static methods

        /// <summary>
        /// Cache one item
        /// </summary>
        [DebuggerStepThrough]
        public static new void CacheItem<T>(T item) where T : NamedEntityEx
        {
            // Cached under both ID and Key; Key comes from the subclass and may differ from the
            // database name.
            IDEntity.CacheItem<T>(item);

            Cache.Put<string, T>(item.Key, item);
        }

        /// <summary>
        /// Remove one item from the cache
        /// </summary>
        /// <typeparam name="T">Type of named collection</typeparam>
        [DebuggerStepThrough]
        public static new void DeleteItem<T>(T item) where T : NamedEntityEx
        {
            // Uses the current Key, so it must match the value used when the item was cached.
            IDEntity.DeleteItem<T>(item);

            Cache<string, T>.Remove(item.Key);
        }

        /// <summary>
        /// Cache a list of items
        /// </summary>
        /// <typeparam name="T">Type of named collection</typeparam>
        /// <param name="list">The collection of items. 'null' items are ignored</param>
        [DebuggerStepThrough]
        public static new void CacheList<T>(IEnumerable<T> list) where T : NamedEntityEx
        {
            // Iterates the list twice, so a one-shot enumerable would only be indexed by ID.
            IDEntity.CacheList<T>(list);

            if (list != null)
                foreach (T item in list)
                    Cache.Put<string, T>(item.Key, item);
        }

        #endregion
    }
}
