/*
 * Routes static, type-keyed cache reads through CacheGetter<T>.Impl, one replaceable
 * implementation per item type. Writes and removals in Cache go straight to the Cache<TKey, T>
 * stores. The default LocalCache<T> reads those same stores in-process: int lookups hit Cache<int,
 * T>, string lookups hit Cache<string, T>, and child lookups are passed to ChildCache. Swapping
 * Impl changes where Get, Contains and the list calls look, but Put and Remove still write only
 * the local stores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace TORLAFEN.Data
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class CacheGetter<T>
    {
        //For non-on-line use (e.g. CQG API) ICacheGetter will be local
        //it may be replaced by remote implementation on mixer
        public static ICacheGetter<T> Impl = new LocalCache<T>();
    }
    
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class LocalCache<T> : ICacheGetter<T> {
        #region Cache access
        public LocalCache<T> Local { get { return this; } }
        public T Get(int Key)
        {
            return Cache<int, T>.Get(Key);
        }
        public T Get(string Key)
        {
            return Cache<string, T>.Get(Key);
        }
        public List<TT> GetChildren<TT>(string Name) where TT : NameChildEntity, T
        {
            return ChildCache<string, TT>.GetChildren(Name);
        }
        public List<TT> GetChildren<TT>(int ID) where TT : IDChildEntity, T
        {
            return ChildCache<int, TT>.GetChildren(ID);
        }
        public bool TryGetChildren<TT>(int ID, out List<TT> children)
            where TT : IDChildEntity, T {
            return ChildCache<int, TT>.TryGetChildren(ID, out children);
        }
        public void EnsureFirst(int ID) { /*Because it's local cache */ }
        public bool Contains(string Key)
        {
            return Cache<string, T>.Contains(Key);
        }
        /// <summary>
        /// Lists and filters read only the int-keyed store, so an item put under a string key alone
        /// is not returned here.
        /// </summary>
        public List<T> GetList()
        {
            return Cache<int, T>.GetList();
        }
        public List<T> GetFilteredList(Predicate<T> predicate)
        {
            return Cache<int, T>.GetFilteredList(predicate);
        }
        #endregion
    }
    public class Cache
    {
        public static bool CQGSymbolCaching = false;
        
        public static T Get<T>(int Key)
        {
            return CacheGetter<T>.Impl.Get(Key);
        }
        /// <summary>
        /// CacheException is raised only when the lookup yields null; for a non-nullable value type
        /// T the null check is never true.
        /// </summary>
        public static T GetExisting<T>(int key)
        {
            var res = Get<T>(key);
            if (res == null)
                throw new CacheException("{0} #{1} not found", typeof(T).Name, key);
            return res;
        }
        public static T Get<T>(String Key)
        {
            return CacheGetter<T>.Impl.Get(Key);
        }
        /// <summary>
        /// Tries the string key first and falls back to the int store only when that gives null and
        /// the text parses. For example, "42" missing as a string key is looked up as 42. A null
        /// key returns default without any lookup.
        /// </summary>
        public static T Find<T>(String Key)
        {
            if (Key == null) return default(T);
            var e = Get<T>(Key);
            int id;
            if (e == null && Int32.TryParse(Key, out id)) e = Get<T>(id);
            return e;
        }
        public static Boolean Contains<T>(String Key)
        {
            return CacheGetter<T>.Impl.Contains(Key);
        }
        public static void Put<TKey, T>(TKey Key, T Item)
        {
            Cache<TKey, T>.Put(Key, Item);
        }
        /// <summary>
        /// Removal is by key alone; item only lets T be inferred from the call.
        /// </summary>
        public static void Remove<TKey, T>(TKey key, T item)
        {
            Cache<TKey, T>.Remove(key);
        }
        public static List<T> GetFilteredList<T>(Predicate<T> predicate)
        {
            return CacheGetter<T>.Impl.GetFilteredList(predicate);
        }
        public static List<T> GetList<T>()
        {
            return CacheGetter<T>.Impl.GetList();
        }
        /// <summary>
        /// Case-insensitive; a bare name is retried inside the TORLAFEN.Data namespace. Returns null
        /// when neither form resolves.
        /// </summary>
        public static Type FindType(string typeName)
        {
            Type type = Type.GetType(typeName, false, true);
            if (type == null) type = Type.GetType("TORLAFEN.Data." + typeName, false, true);
            return type;
        }
    }
}
