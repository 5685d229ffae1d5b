#region Using Directives

using System.Collections.Generic;
using ProtoSharp.Core;

#endregion

namespace TORLAFEN.Data {

    /// <summary>
    /// Base for entities keyed by ID; equality and ordering compare the ID only.
    /// </summary>
    public abstract class IDEntity {
        [Tag(1)] public int ID;

        public override string ToString() {
            return string.Format("{0}#{1}", GetType().Name, ID);
        }

        #region Cache

        private class IDComparer : IComparer<IDEntity> {
            public int Compare(IDEntity x, IDEntity y) {
                return x.ID.CompareTo(y.ID);
            }
        }

        public static readonly IComparer<IDEntity> Comparer = new IDComparer();

        /// <summary>
        /// Cache entries are keyed by ID per entity type, so a later item with the same ID replaces
        /// the earlier one.
        /// </summary>
        public static void CacheItem<T>(T item) where T : IDEntity
        {
            Cache.Put<int, T>(item.ID, item);
        }
	
        public static void DeleteItem<T>(T item) where T : IDEntity {
            Cache<int, T>.Remove(item.ID);
        }

        public static void Clear<T>() where T : IDEntity {
            Cache<int, T>.Clear();
        }

        /// <summary>
        /// A null list is a no-op.
        /// </summary>
        public static void CacheList<T>(IEnumerable<T> list) where T : IDEntity {
            if (list == null)
                return;
            foreach (var item in list) {
                Cache.Put<int, T>(item.ID, item);
            }
        }

        /// <summary>
        /// Clears and refills under the cache lock so the empty state between the two steps is not
        /// observed by code that takes the same lock.
        /// </summary>
        public static void ReplaceList<T>(IEnumerable<T> list) where T : IDEntity {
            lock (Cache<int, T>.SyncRoot) {
                Clear<T>();
                CacheList(list);
            }
        }

        /// <summary>
        /// Treats entities with equal IDs as equal regardless of their other fields; null arguments
        /// throw.
        /// </summary>
        public class EqualityComparer : IEqualityComparer<IDEntity> {
            public bool Equals(IDEntity x, IDEntity y) {
                return x.ID == y.ID;
            }

            public int GetHashCode(IDEntity obj) {
                return obj.ID.GetHashCode();
            }
        }
        #endregion
    }

    #region ContinuousContractRule

    public class ContinuousContractRule : IDEntity {
        [Tag(2)] public int UserID;
        [Tag(3)] public SplicingRuleType Splicing;
        [Tag(4)] public SplicingRulePriceAdjustment Adjustment;
        [Tag(5)] public string Rule;
    }

    #endregion
}

namespace TORLAFEN.Data.Continuous {
    /// <summary>
    ///     Each time the contract expires, the contract order book
    ///     is converted into a DOB and shifted with some offset.
    ///     For regular contracts the offsets are zeroes.
    ///     Offsets accumulate and it's important to separate new and old prices:
    ///     new prices are the current prices of the contracts, old prices
    ///     are the prices of the order book.
    ///     New prices can be calculated as old price + price offset.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class Offset : IDEntity {
        /// <summary>
        ///     New and old price difference.
        /// </summary>
        [Tag(3)] public float Delta;
    }
}
