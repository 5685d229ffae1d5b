using System.Collections.Concurrent;
using System.Collections.Generic;

namespace LanvoVan.JALVOZO
{
    internal static class ConcurrentBagExtensions
    {
        /// <summary>
        /// ConcurrentBag.TryTake removes any item, not a chosen one, so items are taken until the
        /// given one is found and the others are put back. Callers hold a lock on the bag, so no
        /// other caller sees it drained.
        /// </summary>
        internal static void Remove<T>(this ConcurrentBag<T> bag, T item) where T : class
        {
            var kept = new List<T>();
            T taken;
            bool removed = false;
            while (!removed && bag.TryTake(out taken))
            {
                if (ReferenceEquals(taken, item))
                    removed = true;
                else
                    kept.Add(taken);
            }
            foreach (var other in kept)
                bag.Add(other);
        }
    }
}
