/*
 * Keeps one process-wide static store for each closed pair of key and item types, so Cache<int, X>
 * and Cache<string, X> hold separate entries even for the same X. All members are static and
 * forward to the shared SafeDictionary. SafeAction and GetFilteredList hold its SyncRoot across a
 * whole check-and-act or scan, while Get, Put, Remove and the others make single calls.
 */
using System;
using System.Collections.Generic;

namespace TORLAFEN.Data
{
    public class Cache<TKey, T>
    {
        static SafeDictionary<TKey, T> m_List = new SafeDictionary<TKey, T>();
        public static T Get(TKey Key)
        {
            return m_List[Key];
        }
        public static Boolean Contains(TKey Key)
        {
            return m_List.ContainsKey(Key);
        }
        /// <summary>
        /// The lookup, the creation by newitem when the key is missing, and the call to action all
        /// run under one lock, so two SafeAction callers racing on a missing key create its item
        /// only once. Both delegates run while the lock is held.
        /// </summary>
        public static void SafeAction(TKey Key, MyFunc<TKey, T> newitem, Action<T> action)
        {
            lock (m_List.SyncRoot) 
            {
                if (m_List.ContainsKey(Key))
                {
                    action(m_List[Key]);
                }
                else
                {
                    m_List[Key] = newitem(Key);
                    action(m_List[Key]);
                }

            }
        }
        /// <summary>
        /// Does nothing when the key is absent; unlike the overload above, it never creates an
        /// entry.
        /// </summary>
        public static void SafeAction(TKey Key, Action<T> action)
        {
            lock (m_List.SyncRoot)
            {
                if (m_List.ContainsKey(Key))
                    action(m_List[Key]);
            }
        }
        public static void Put(TKey Key, T item)
        {
            m_List[Key] = item;
        }
        public static List<T> GetList() {
            return m_List.CopyValues;
        }
        public static List<T> GetFilteredList(System.Predicate<T> predicate) {            
            lock(m_List.SyncRoot) {
                var list = new List<T>();
                foreach(var e in m_List.List.Values)
                    if(predicate(e)) list.Add(e);
                return list;
            }
        }
        public static void ForEach(Action<KeyValuePair<TKey,T>> action)
        {
            m_List.ForEach(action);
        }
        public static object SyncRoot { get { return m_List.SyncRoot; } }
        public static void Remove(TKey key) {            
            m_List.Remove(key);
        }
        public static void RemoveIf(Predicate<T> pred)
        {
            m_List.RemoveAllIf(pred);
        }
        internal static void Clear()
        {
            m_List.Clear();
        }
    }
}
