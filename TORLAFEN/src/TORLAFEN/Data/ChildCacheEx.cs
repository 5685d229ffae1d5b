/*
 * Does the same per-parent grouping as ChildCache, but for entities that expose a PrimaryKey
 * instead of an ID. Each parent key maps in the shared Cache to a SortedList keyed by that
 * PrimaryKey. It has no Clear, TryGetChildren or sync root.
 */
using System.Collections.Generic;

namespace TORLAFEN.Data
{
    public static class ChildCacheEx<TParentKey, T> where T : IDEntityEx, IParentKey<TParentKey>
    {
        private static MyFunc<TParentKey, SortedList<int, T>> nlist = key => new SortedList<int, T>();

        public static void Put(T item)
        {
            SafeAction(item.ParentKey, list => list[item.PrimaryKey] = item);
        }

        public static List<T> GetChildren(TParentKey key)
        {
            List<T> rlist = null;
            SafeAction(key, list => rlist = new List<T>(list.Values));
            return rlist;
        }

        public static void SafeAction(TParentKey Key, System.Action<SortedList<int, T>> action)
        {
            Cache<TParentKey, SortedList<int, T>>.SafeAction(Key, nlist, action);
        }

        public static void Remove(T item)
        {
            // SortedList.Remove returns false without throwing when the key is absent, so removing
            // an item that was never cached changes nothing.
            SafeAction(item.ParentKey, list => list.Remove(item.PrimaryKey));
        }
        public static void RemoveAll(TParentKey key)
        {
            Cache<TParentKey, SortedList<int, T>>.Remove(key);
        }
    }
}
