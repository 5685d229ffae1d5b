/*
 * Gives child entities static helpers that keep two caches in step: the by-ID cache handled by
 * IDEntity and the per-parent ChildCache. Each cache, delete and clear call updates the IDEntity
 * cache first and ChildCache second. ReplaceList does the same for a whole list.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace TORLAFEN.Data
{
    /// <summary>
    /// A cacheable child entity
    /// </summary>
    /// <typeparam name="TParentKey">The type of the parent's key denoting a 1:N relationship</typeparam>
    public abstract class ChildEntity<TParentKey> : IDEntity, IParentKey<TParentKey>
    {
        [DebuggerStepThrough]
        public static void CacheItem<T>(T item) where T : ChildEntity<TParentKey>
        {
            IDEntity.CacheItem<T>(item);
            ChildCache<TParentKey, T>.Put(item);
        }

        [DebuggerStepThrough]
        public static void DeleteItem<T>(T item) where T : ChildEntity<TParentKey>
        {
            IDEntity.DeleteItem<T>(item);
            ChildCache<TParentKey, T>.Remove(item);
        }

        [DebuggerStepThrough]
        public static void Clear<T>() where T : ChildEntity<TParentKey>
        {
            IDEntity.Clear<T>();
            ChildCache<TParentKey, T>.Clear();
        }

        [DebuggerStepThrough]
        public static void CacheList<T>(IEnumerable<T> list) where T : ChildEntity<TParentKey>
        {
            // A null list is skipped. Each item goes through CacheItem, so it lands in both
            // caches.
            if (list != null)
                foreach (T item in list)
                    CacheItem(item);
        }

        [DebuggerStepThrough]
        public static void ReplaceList<T>(IEnumerable<T> list) where T : ChildEntity<TParentKey>
        {
            if (list != null)
            {
                IDEntity.ReplaceList<T>(list);

                // The ChildCache clear and the refill run inside one lock on the Cache's SyncRoot,
                // so code that locks the same object cannot see the emptied cache between them.
                lock (ChildCache<TParentKey, T>.GetSyncRoot())
                {
                    ChildCache<TParentKey, T>.Clear();
                    foreach (T item in list)
                        ChildCache<TParentKey, T>.Put(item);
                }
            }
        }

        public abstract TParentKey ParentKey { get; }
    }
}
