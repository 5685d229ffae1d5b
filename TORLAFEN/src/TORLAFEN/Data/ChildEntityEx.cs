using System.Collections.Generic;
using System.Diagnostics;

namespace TORLAFEN.Data
{
    /// <summary>
    /// A cacheable child entity that does not have a public int ID
    /// </summary>
    /// <typeparam name="TParentKey">The type of the parent's key denoting a 1:N relationship</typeparam>
    public abstract class ChildEntityEx<TParentKey> : IDEntityEx, IParentKey<TParentKey>
    {
        /// <summary>
        /// Mirrors ChildEntity for entities keyed by PrimaryKey.
        /// </summary>
        [DebuggerStepThrough]
        public static void CacheItem<T>(T item) where T : ChildEntityEx<TParentKey>
        {
            IDEntityEx.CacheItem(item);
            ChildCacheEx<TParentKey, T>.Put(item);
        }

        [DebuggerStepThrough]
        public static void DeleteItem<T>(T item) where T : ChildEntityEx<TParentKey>
        {
            IDEntityEx.DeleteItem(item);
            // Uses the current ParentKey, so the parent must not change between caching and
            // deleting.
            ChildCacheEx<TParentKey, T>.Remove(item);
        }

        [DebuggerStepThrough]
        public static void CacheList<T>(IEnumerable<T> list) where T : ChildEntityEx<TParentKey>
        {
            // A null list is ignored; null items throw.
            if (list != null)
                foreach (T item in list)
                    CacheItem(item);
        }

        public abstract TParentKey ParentKey { get; }
    }
}
