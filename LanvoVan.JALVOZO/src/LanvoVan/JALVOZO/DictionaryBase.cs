/*
 * Implements IDictionary by forwarding each member to the dictionary a subclass returns from
 * InternalDictionary. The mutating members (the indexer setter, both Add overloads, both Remove
 * overloads and Clear) check IsReadOnly first. If it is set, they throw NotSupportedException
 * without touching the wrapped dictionary. Lookups, counts, copying and enumeration pass straight
 * through. IsReadOnly combines a flag that only subclasses can set with the wrapped dictionary's
 * own flag, so either one locks the collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace LanvoVan.JALVOZO
{
   /// <summary>Provides the abstract base class for a collection whose keys are of type TKey and values are of type TValue.
   /// This class also controls the read-only state of the collection.</summary>
    internal abstract class DictionaryBase<TKey, TValue> : IDictionary<TKey, TValue>
    {
        #region Private's

        /// <summary>
        /// Starts false and is set only through the protected IsReadOnly setter. It can lock a
        /// writable dictionary but cannot unlock one whose wrapped dictionary reports read-only.
        /// </summary>
        private bool m_isReadOnly;

        #endregion

        /// <summary>Gets the dictionary that holds the entries of this collection.</summary>
        protected abstract IDictionary<TKey, TValue> InternalDictionary
        {
            // Read afresh on every member call, so subclasses must return a non-null dictionary
            // before any member is used.
            get;
        }

        #region IDictionary<TKey, TValue> Members

        public virtual TValue this[TKey key]
        {
            get
            {
                // A missing key is handled however the wrapped dictionary handles it, and reads
                // get no read-only check.
                return InternalDictionary[key];
            }
            set
            {
                // Checked before assigning, so a locked collection leaves the wrapped dictionary
                // unchanged.
                if (this.IsReadOnly)
                {
                    throw new System.NotSupportedException("The dictionary is read-only.");
                }
                InternalDictionary[key] = value;
            }
        }

        public virtual System.Collections.Generic.ICollection<TKey> Keys
        {
            get
            {
                return InternalDictionary.Keys;
            }
        }

        public virtual System.Collections.Generic.ICollection<TValue> Values
        {
            get
            {
                return InternalDictionary.Values;
            }
        }

        #endregion

        #region ICollection<KeyValuePair<TKey, TValue>> Members

        public virtual int Count
        {
            get
            {
                return InternalDictionary.Count;
            }
        }

        public virtual bool IsReadOnly
        {
            get
            {
                // Either source locks writes: with the flag false and the wrapped dictionary
                // reporting read-only, this still returns true.
                return (this.m_isReadOnly || InternalDictionary.IsReadOnly);
            }
            protected set
            {
                this.m_isReadOnly = value;
            }
        }

        #endregion

        #region IDictionary<TKey, TValue> Methods

        public virtual bool ContainsKey(TKey key)
        {
            return InternalDictionary.ContainsKey(key);
        }

        public virtual void Add(TKey key, TValue value)
        {
            if (this.IsReadOnly)
            {
                throw new System.NotSupportedException("The dictionary is read-only.");
            }
            // Duplicate or null keys are handled by the wrapped dictionary, not by this class.
            InternalDictionary.Add(key, value);
        }

        public virtual void Add(KeyValuePair<TKey, TValue> item)
        {
            if (this.IsReadOnly)
            {
                throw new System.NotSupportedException("The dictionary is read-only.");
            }
            InternalDictionary.Add(item);
        }

        public virtual bool Remove(TKey key)
        {
            if (this.IsReadOnly)
            {
                throw new System.NotSupportedException("The dictionary is read-only.");
            }
            return InternalDictionary.Remove(key);
        }

        public virtual bool Remove(KeyValuePair<TKey, TValue> item)
        {
            if (this.IsReadOnly)
            {
                throw new System.NotSupportedException("The dictionary is read-only.");
            }
            return InternalDictionary.Remove(item);
        }

        public virtual bool TryGetValue(TKey key, out TValue value)
        {
            return InternalDictionary.TryGetValue(key, out value);
        }

        #endregion

        #region ICollection<KeyValuePair<TKey, TValue>> Methods

        public virtual void Clear()
        {
            if (this.IsReadOnly)
            {
                throw new System.NotSupportedException("The dictionary is read-only.");
            }
            InternalDictionary.Clear();
        }

        public virtual bool Contains(KeyValuePair<TKey, TValue> item)
        {
            return InternalDictionary.Contains(item);
        }

        public virtual void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            InternalDictionary.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Enumeration is not gated by IsReadOnly, so a locked collection can still be read this
        /// way.
        /// </summary>
        public virtual IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            return InternalDictionary.GetEnumerator();
        }
        #endregion

        IEnumerator IEnumerable.GetEnumerator()
        {
            // Routes through the virtual generic GetEnumerator, so a subclass override of that
            // method also serves non-generic enumeration.
            return GetEnumerator();
        }

        private void throwIfReadOnly()
        {
            if (this.IsReadOnly)
            {
                throw new System.NotSupportedException("The dictionary is read-only.");
            }
        }
    }
}
