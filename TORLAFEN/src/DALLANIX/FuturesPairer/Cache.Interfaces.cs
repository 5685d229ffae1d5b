/*
 * Defines a keyed cache whose items carry their own key, so Set needs only the item.
 */
namespace DALLANIX.FuturesPairer
{
    internal interface CacheItem<KeyT>
    {
        KeyT Key { get; }
    }

    internal interface Cache<KeyT, ItemT>
        where ItemT : CacheItem<KeyT>
    {
        ItemT Get(KeyT key);

        void Set(ItemT item);
    }
}
