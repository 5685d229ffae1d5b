/*
 * Groups cached children by parent key: each parent key maps, in the shared Cache, to a SortedList
 * of children keyed by int ID, so GetChildren returns them in ID order. Per-item calls run through
 * SafeAction, which passes the nlist factory along with the callback. TryGetChildren calls
 * Cache.SafeAction without a factory. GetSyncRoot exposes the Cache's SyncRoot, which
 * ChildEntity.ReplaceList locks around a clear and refill.
 */
using System.Collections.Generic;

namespace TORLAFEN.Data
{
    public static class ChildCache<TParentKey, T> where T : IDEntity, IParentKey<TParentKey>
    {
        private static MyFunc<TParentKey, SortedList<int, T>> nlist = key => new SortedList<int, T>();

        public static void Put(T item)
        {
            // The indexer overwrites any child already stored under the same ID instead of adding
            // a second entry.
            SafeAction(item.ParentKey, list => list[item.ID] = item);
        }

        public static List<T> GetChildren(TParentKey key)
        {
            List<T> rlist = null;
            SafeAction(key, list => rlist = new List<T>(list.Values));
            return rlist;
        }

        // returns false if this query was not in the cache at all
        public static bool TryGetChildren(TParentKey key, out List<T> children)
        {
            List<T> rlist = null;
            // No factory is passed here, so rlist stays null, and false is returned, unless Cache
            // runs the callback.
            Cache<TParentKey, SortedList<int, T>>.SafeAction(key, list => rlist = new List<T>(list.Values));
            children = rlist;
            return rlist != null;
        }

        public static void SafeAction(TParentKey Key, System.Action<SortedList<int, T>> action)
        {
            Cache<TParentKey, SortedList<int, T>>.SafeAction(Key, nlist, action);
        }

        public static void Remove(T item)
        {
            SafeAction(item.ParentKey, list => list.Remove(item.ID));
        }
        public static void RemoveAll(TParentKey key)
        {
            Cache<TParentKey, SortedList<int, T>>.Remove(key);
        }

        public static void Clear()
        {
            Cache<TParentKey, SortedList<int, T>>.Clear();
        }

        public static object GetSyncRoot()
        {
            return Cache<TParentKey, SortedList<int, T>>.SyncRoot;
        }
    }
}
