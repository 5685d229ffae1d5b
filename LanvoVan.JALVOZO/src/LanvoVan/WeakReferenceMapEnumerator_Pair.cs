/*
 * Exposes the base enumerator's current entry as a key/value pair, so the generic and non-generic
 * enumeration paths both read the same CurrentPair value.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace LanvoVan
{
    internal class WeakReferenceMapEnumerator_Pair<TKey, TValue> : WeakReferenceMapEnumerator<TKey, TValue>, IEnumerator<KeyValuePair<TKey, TValue>> where TValue:class
    {
        #region Public Methods
        public virtual KeyValuePair<TKey, TValue> Current
        {
            get
            {
                return CurrentPair;
            }
        }
        /// <summary>
        /// Boxes the pair returned by Current, so non-generic callers see the same entry as generic
        /// ones.
        /// </summary>
        public override Object CurrentObject
        {
            get
            {
                return Current;
            }
        }
        public WeakReferenceMapEnumerator_Pair(Func<TKey, TValue> createValueFromKey, IEnumerator<KeyValuePair<TKey, WeakReference<TValue>>> enumerator)
            : base(createValueFromKey, enumerator)
        { }
        #endregion
    }
}
