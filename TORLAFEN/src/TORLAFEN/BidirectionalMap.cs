using System.Collections;
using System.Collections.Generic;

namespace TORLAFEN
{
    /// <summary>
    /// Keeps a forward and a reverse dictionary so values map back to keys; values must be unique,
    /// and every public member locks SyncRoot.
    /// </summary>
    public class BidirectionalMap<TKey, TValue> : IDictionary<TKey, TValue>
    {
        #region Data

        private readonly Dictionary<TKey, TValue> Direct = new Dictionary<TKey, TValue>();

        private readonly Dictionary<TValue, TKey> Back = new Dictionary<TValue, TKey>();

        #endregion Data

        #region IDictionary<TKey,TValue>

        public object SyncRoot { get { return _SyncRoot; } }
        private object _SyncRoot = new object();

        /// <summary>
        /// Trying to get TValue using TKey
        /// </summary>
        /// <param name="key">Trying to get TKey.</param>
        /// <returns>Trying to get value using TKey</returns>
        public TValue this[TKey key] {
            // A missing key returns default instead of throwing as Dictionary does.
            get { lock (SyncRoot) { 
                TValue retval;
                return Direct.TryGetValue(key, out retval) ? retval : default(TValue);
                } }
            set {
                lock (SyncRoot)
                {
                    // An existing entry is overwritten; the reverse entry for the old value is
                    // dropped, as is any other key that held the same value.
                    TValue oldValue;
                    if (Direct.TryGetValue(key, out oldValue))
                        Back.Remove(oldValue);
                    TKey oldKey;
                    if (Back.TryGetValue(value, out oldKey))
                        Direct.Remove(oldKey);
                    Direct[key] = value;
                    Back[value] = key;
                }
            }
        }
        public TKey GetBack(TValue value)
        {
            lock (SyncRoot)
            {
                TKey retval;
                // Returns default when the value is absent.
                return Back.TryGetValue(value, out retval) ? retval : default(TKey);
            }
        }
        /// <summary>
        /// Try add a new (KeyValuePair). If a value with same keys or values exists 
        /// the existing pair will be returned.
        /// </summary>
        /// <param name="key">The key to be added.</param>
        /// <param name="value">The value to be added.</param>
        /// <returns>A KeyValuePair. If exists, the KeyValuePair associated with given 
        /// key or value. Otherwise the pair is added and an empty pair is returned.</returns>
        public KeyValuePair<TKey, TValue> TryAdd(TKey key, TValue value) {
            lock(SyncRoot) {
                TValue val;
                if (Direct.TryGetValue(key, out val))
                    return new KeyValuePair<TKey, TValue>(key, val);
                TKey k;
                if (Back.TryGetValue(value, out k))
                    return new KeyValuePair<TKey, TValue>(k, value);
                // The lock is reentrant, so the setter locking again on the same thread does not
                // deadlock.
                this[key] = value;
                return new KeyValuePair<TKey, TValue>();
            }
        }
        /// <summary>
        /// Determines whether dictionary contains a value.
        /// </summary>
        /// <param name="value">The value to seek.</param>
        /// <returns><b>true</b> if dictionary contains value.</returns>
        public bool ContainsValue(TValue value)
        {
            lock (SyncRoot)
            {
                return Back.ContainsKey(value);
            }
        }
        /// <summary>
        /// Adds new elements.
        /// </summary>
        /// <param name="key">The TKey of new element.</param>
        /// <param name="value">The TValue of new element.</param>
        public void Add(TKey key, TValue value)
        {
            // Unlike Dictionary.Add, a duplicate key replaces the value instead of throwing.
            this[key] = value;
        }
        /// <summary>
        /// Determined whether dictionary contains key.
        /// </summary>
        /// <param name="key">Seeking key.</param>
        /// <returns><b>Trye</b> if dictionary contains key.</returns>
        public bool ContainsKey(TKey key)
        {
            lock ( SyncRoot) {
                return Direct.ContainsKey(key);
            }
        }

        /// <summary>
        /// A snapshot copy; later changes to the map do not show in it.
        /// </summary>
        public ICollection<TKey> Keys {
            get
            {
                lock (SyncRoot)
                {
                    return new List<TKey>(Direct.Keys);
                }
            }
        }


        public bool Remove(TKey key)
        {
            lock (SyncRoot)
            {
                TValue value;
                // Removes the reverse entry first so both sides drop the pair together.
                if (Direct.TryGetValue(key, out value))
                    Back.Remove(value);
                return Direct.Remove(key);
            }
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            lock (SyncRoot)
            {
                return Direct.TryGetValue(key, out value);
            }
        }

        public ICollection<TValue> Values {
            get {
                lock(SyncRoot) {
                    return new List<TValue>(Direct.Values);
                }
            }
        }

        #endregion IDictionary<TKey,TValue>

        #region ICollection<KeyValuePair<TKey,TValue>>

        public void Add(KeyValuePair<TKey, TValue> item)
        {
            this[item.Key] = item.Value;
        }

        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            // Only the key is compared; the value in item is not checked.
            return ContainsKey(item.Key);
        }

        public void Clear()
        {
            lock (SyncRoot)
            {
                Direct.Clear();
                Back.Clear();
            }
        }

        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            lock (SyncRoot)
            {
                foreach (TKey tkey in Direct.Keys)
                {
                    // The caller must size array; running past its end throws mid-copy.
                    array[arrayIndex++] = new KeyValuePair<TKey, TValue>(tkey, Direct[tkey]);
                }
            }
        }

        public int Count {
            get { 
                lock(SyncRoot) {
                    return Direct.Count;
                }
            }
        }

        public bool IsReadOnly {
            get { return false; }
        }

        public bool Remove(KeyValuePair<TKey, TValue> item)
        {
            return Remove(item.Key);
        }


        #endregion ICollection<KeyValuePair<TKey,TValue>>

        #region IEnumerable<KeyValuePair<TKey,TValue>>

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            lock (SyncRoot)
            {
                // Enumerates a snapshot taken under the lock, so the map may change during
                // enumeration.
                return new List<KeyValuePair<TKey, TValue>>(Direct).GetEnumerator();
            }
        }

        #endregion IEnumerable<KeyValuePair<TKey,TValue>>

        #region IEnumerable

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion IEnumerable

    }
}
