/*
 * Caches entities both by int ID and by their Name field. The static helpers hide IDEntity's with
 * new. Each calls the IDEntity version first and then makes the same change in the Cache keyed by
 * string.
 */
using System.Collections.Generic;
using System.Diagnostics;
using ProtoSharp.Core;


namespace TORLAFEN.Data
{
    /// <summary>
    /// A cacheable entity that has an 'public int ID' and a unique public string property Name
    /// </summary>
    public abstract class NamedEntity : IDEntity
    {
        [Tag(2)]
        public string Name;

        [DebuggerStepThrough]
        public override string ToString()
        {
            // Formats as ID:Name, for example 12:Gold.
            return string.Format("{0}:{1}", this.ID, Name);
        }

        [DebuggerStepThrough]
        public static new void CacheItem<T>(T item) where T : NamedEntity
        {
            IDEntity.CacheItem<T>(item);

            Cache.Put<string, T>(item.Name, item);
        }

        [DebuggerStepThrough]
        public static new void DeleteItem<T>(T item) where T : NamedEntity
        {
            IDEntity.DeleteItem<T>(item);

            Cache<string, T>.Remove(item.Name);
        }

        [DebuggerStepThrough]
        public static new void CacheList<T>(IEnumerable<T> list) where T : NamedEntity
        {
            IDEntity.CacheList<T>(list);

            // IDEntity.CacheList has already filled the ID cache, so this second pass only adds
            // the name entries.
            if (list != null)
                foreach (T item in list)
                    Cache.Put<string, T>(item.Name, item);
        }
    }
}
