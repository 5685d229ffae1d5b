using System.Collections.Generic;
using System.Diagnostics;

namespace TORLAFEN.Data
{
    /// <summary>
    /// A cacheable entity that does not have a 'public int ID'
    /// </summary>
    public abstract class IDEntityEx
    {
        /// <summary>
        /// Get the primary key of the entity.
        /// </summary>
        public abstract int PrimaryKey { get; }

        #region Static

        [DebuggerStepThrough]
        public override string ToString()
        {
            // For example an entity of type Foo with PrimaryKey 7 prints "Foo#7".
            return string.Format("{0}#{1}", GetType().Name, PrimaryKey);
        }

        [DebuggerStepThrough]
        public static void CacheItem<T>(T item) where T : IDEntityEx
        {
            // A later item with the same PrimaryKey replaces the earlier one.
            Cache.Put<int, T>(item.PrimaryKey, item);
        }

        [DebuggerStepThrough]
        public static void DeleteItem<T>(T item) where T : IDEntityEx
        {
            Cache<int, T>.Remove(item.PrimaryKey);
        }

        [DebuggerStepThrough]
        public static void CacheList<T>(IEnumerable<T> list) where T : IDEntityEx
        {
            // A null list is ignored; null items inside it are not checked.
            if (list != null)
                foreach (var item in list)
                    CacheItem(item);
        }

        #endregion
    }
}
