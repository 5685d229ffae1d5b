/*
 * Keeps at most Capacity key/value pairs in a dictionary that also tracks recency of use. Each key
 * maps to a node in a linked list ordered from most to least recently used. Reads through the
 * indexer or TryGetValue move the node to the head, and so do writes. An insert that pushes Count
 * above Capacity evicts one entry: the tail under LRU, or the entry just behind the new head under
 * MRU. _map and _order must always hold the same entries, so every add or remove touches both.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanvoVan.Utils
{
    internal class FixedSizeCache<TKey, TValue> : IDictionary<TKey, TValue>, IEnumerable<TValue>
    {
        #region EvictionPolicy [enum]
        /// <summary>
        /// Decides which entry cacheSizeExceeded removes once an insert exceeds Capacity.
        /// </summary>
        public enum EvictionPolicy
        {
            LRU,
            MRU
        }
        #endregion

        /// <summary>
        /// Gives constant-time lookup of a key's list node, so the node can be moved or unlinked
        /// without searching _order.
        /// </summary>
        readonly Dictionary<TKey, LinkedListNode<KeyValuePair<TKey, TValue>>> _map;
        /// <summary>
        /// Head is the entry most recently added, read or overwritten; tail is the one untouched
        /// longest.
        /// </summary>
        readonly LinkedList<KeyValuePair<TKey, TValue>> _order;

        public FixedSizeCache(int capacity, EvictionPolicy evictionPolicy)
        {
            if (capacity <= 0) throw new ArgumentOutOfRangeException("capacity", "Capacity must be greater than zero");
            this.Capacity = capacity;
            this.Policy = evictionPolicy;
            // Pre-sized to Capacity; it briefly holds Capacity + 1 entries between Add and the
            // eviction that follows.
            this._map = new Dictionary<TKey, LinkedListNode<KeyValuePair<TKey, TValue>>>(this.Capacity);
            this._order = new LinkedList<KeyValuePair<TKey, TValue>>();
        }

        public FixedSizeCache(int capacity, EvictionPolicy evictionPolicy, IEnumerable<KeyValuePair<TKey, TValue>> initialItems) : this(capacity, evictionPolicy)
        {
            // Goes through the indexer, so a repeated key overwrites its value instead of
            // throwing, and items beyond capacity evict earlier ones as they arrive.
            foreach (var kvp in initialItems) this[kvp.Key] = kvp.Value;
        }

        public int Capacity { get; private set; }
        public EvictionPolicy Policy { get; private set; }

        /// <summary>
        /// Called only from enforceCacheSize, right after Add has put a new node at the head.
        /// </summary>
        private void cacheSizeExceeded()
        {
            if (Policy == EvictionPolicy.LRU) // Evict Last Item
            {
                // Example, capacity 2: add A, add B gives B,A; reading A gives A,B; adding C gives
                // C,A,B and evicts B, leaving C,A.
                LinkedListNode<KeyValuePair<TKey, TValue>> nodeToRemove = _order.Last;
                this._map.Remove(nodeToRemove.Value.Key);
                this._order.RemoveLast();
            }
            else // Evict first item
            {
                // New items are inserted at the head, so under MRU the item just behind the one
                // just added is the most recently used older item and is the one evicted.
                LinkedListNode<KeyValuePair<TKey, TValue>> nodeToRemove = _order.First.Next;
                // Example, capacity 2: add A, add B gives B,A; adding C gives C,B,A, and B is
                // removed, leaving C,A.
                this._map.Remove(nodeToRemove.Value.Key);
                this._order.Remove(nodeToRemove);
            }
        }

        private void moveToFront(LinkedListNode<KeyValuePair<TKey, TValue>> node)
        {
            _order.Remove(node);
            _order.AddFirst(node);
        }

        private void enforceCacheSize()
        {
            // Add grows Count by exactly one, so a single eviction brings it back to Capacity.
            if (this._map.Count > this.Capacity)
            {
                this.cacheSizeExceeded();
            }
        }

        public TValue MostRecentlyUsed
        {
            get
            {
                // Returns default(TValue) when the cache is empty, and does not change the order.
                LinkedListNode<KeyValuePair<TKey, TValue>> mostRecentlyUsedNode = this._order.First;
                return mostRecentlyUsedNode != null ? mostRecentlyUsedNode.Value.Value : default(TValue);
            }
        }

        public TValue LeastRecentlyUsed
        {
            get
            {
                LinkedListNode<KeyValuePair<TKey, TValue>> leastRecentlyUsed = this._order.Last;
                return leastRecentlyUsed != null ? leastRecentlyUsed.Value.Value : default(TValue);
            }
        }

        #region Implementation of IEnumerable
        public IEnumerator<TValue> GetEnumerator()
        {
            // Yields values from most to least recently used without counting as a use.
            return _order.Select(p => p.Value).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _order.GetEnumerator();
        }
        #endregion

        #region Implementation of IDictionary<TKey,TValue>
        public void Add(TKey key, TValue value)
        {
            var node = new LinkedListNode<KeyValuePair<TKey, TValue>>(new KeyValuePair<TKey, TValue>(key, value));
            // Dictionary.Add throws on a duplicate key before the list is touched, so the two
            // structures stay in step; use the indexer to overwrite.
            this._map.Add(key, node);
            this._order.AddFirst(node);
            this.enforceCacheSize();
        }

        public bool ContainsKey(TKey key)
        {
            // Only checks presence; unlike TryGetValue it does not move the entry.
            return this._map.ContainsKey(key);
        }

        public ICollection<TKey> Keys
        {
            get { return this._map.Keys; }
        }

        public bool Remove(TKey key)
        {
            bool result = false;
            LinkedListNode<KeyValuePair<TKey, TValue>> node = null;
            // A missing key returns false; the order of the other entries is left as it was.
            if (this._map.TryGetValue(key, out node))
            {
                this._map.Remove(key);
                this._order.Remove(node);
                result = true;
            }
            return result;
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            LinkedListNode<KeyValuePair<TKey, TValue>> node = null;
            if (this._map.TryGetValue(key, out node))
            {
                value = node.Value.Value;
                // A successful lookup counts as a use and moves the entry to the head.
                this.moveToFront(node);
                return true;
            }
            value = default(TValue);
            return false;
        }

        public TValue this[TKey key]
        {
            get
            {
                // The dictionary indexer throws KeyNotFoundException for a missing key before any
                // reordering.
                var node = this._map[key];
                moveToFront(node);
                return node.Value.Value;
            }
            set
            {
                LinkedListNode<KeyValuePair<TKey, TValue>> node = null;
                if (this._map.TryGetValue(key, out node))
                {
                    // KeyValuePair is immutable, so the node's pair is replaced; Count is
                    // unchanged, so no eviction follows.
                    node.Value = new KeyValuePair<TKey, TValue>(key, value);
                    this.moveToFront(node);
                }
                else this.Add(key, value);
            }
        }
        #endregion

        #region Implementation of ICollection<KeyValuePair<TKey,TValue>>
        public void Clear()
        {
            this._map.Clear();
            this._order.Clear();
        }

        public int Count
        {
            get { return _map.Count; }
        }

        ICollection<TValue> IDictionary<TKey, TValue>.Values
        {
            // Builds a new list in recency order, so later changes to the cache don't show up in
            // it.
            get { return this._order.Select(p => p.Value).ToList(); }
        }

        void ICollection<KeyValuePair<TKey, TValue>>.Add(KeyValuePair<TKey, TValue> item)
        {
            this.Add(item.Key, item.Value);
        }

        bool ICollection<KeyValuePair<TKey, TValue>>.Contains(KeyValuePair<TKey, TValue> item)
        {
            LinkedListNode<KeyValuePair<TKey, TValue>> node = null;
            // True only when the key is present and the stored value equals item.Value under the
            // default comparer.
            if (this._map.TryGetValue(item.Key, out node)) if (EqualityComparer<TValue>.Default.Equals(node.Value.Value, item.Value)) return true;
            return false;
        }

        void ICollection<KeyValuePair<TKey, TValue>>.CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            if (arrayIndex < 0) throw new ArgumentOutOfRangeException("arrayIndex", "Array index must be positive.");
            if (array.Rank > 1) throw new ArgumentException("Array is multidimensional.", "array");
            // Requires room for every entry from arrayIndex onward; the copy order comes from the
            // explicit KeyValuePair enumerator below.
            if (array.Length - arrayIndex < this.Count) throw new ArgumentException("Not enough space in the array.", "array");
            foreach (var kvp in (IEnumerable<KeyValuePair<TKey, TValue>>)this) array[arrayIndex++] = kvp;
        }

        bool ICollection<KeyValuePair<TKey, TValue>>.IsReadOnly { get { return false; } }

        bool ICollection<KeyValuePair<TKey, TValue>>.Remove(KeyValuePair<TKey, TValue> item)
        {
            LinkedListNode<KeyValuePair<TKey, TValue>> node = null;
            if (this._map.TryGetValue(item.Key, out node))
            {
                // Removes only when the stored value also matches, so a stale pair for a live key
                // is ignored.
                if (EqualityComparer<TValue>.Default.Equals(node.Value.Value, item.Value))
                    return Remove(item.Key);
            }
            return false;
        }
        #endregion

        #region Implementation of IEnumerable<KeyValuePair<TKey,TValue>>
        IEnumerator<KeyValuePair<TKey, TValue>> IEnumerable<KeyValuePair<TKey, TValue>>.GetEnumerator()
        {
            // Walks keys in _map order rather than recency order, and reads nodes directly without
            // moving them.
            return this._map.Keys.Select(key => new KeyValuePair<TKey, TValue>(key, this._map[key].Value.Value)).GetEnumerator();
        }
        #endregion
    }

    internal sealed class LruFixedSizeCache<TKey, TValue> : FixedSizeCache<TKey, TValue>
    {
        public LruFixedSizeCache(int capacity) : base(capacity, EvictionPolicy.LRU) { }

        public LruFixedSizeCache(int capacity, IEnumerable<KeyValuePair<TKey, TValue>> initialItems) : base(capacity, EvictionPolicy.LRU, initialItems) { }
    }

    internal sealed class MruFixedSizeCache<TKey, TValue> : FixedSizeCache<TKey, TValue>
    {
        public MruFixedSizeCache(int capacity) : base(capacity, EvictionPolicy.MRU) { }

        public MruFixedSizeCache(int capacity, IEnumerable<KeyValuePair<TKey, TValue>> initialItems) : base(capacity, EvictionPolicy.MRU, initialItems) { }
    }
}
