/*
 * A cache that stores nothing: Get always returns the default value and Set discards the item.
 */
namespace DALLANIX.FuturesPairer
{
    class NoCache<KeyT, ItemT> : Cache<KeyT, ItemT> where ItemT : CacheItem<KeyT>
    {
        #region Cache<KeyT, ItemT> Members

        public ItemT Get(KeyT key)
        {
            return default(ItemT);
        }

        public void Set(ItemT item)
        {
        }

        #endregion
    }
}
