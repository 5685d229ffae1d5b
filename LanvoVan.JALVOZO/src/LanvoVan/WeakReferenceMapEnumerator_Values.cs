/*
 * Enumerates only the values of the weak-reference map by taking the base enumerator's current
 * pair and dropping its key.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace LanvoVan
{
    internal class WeakReferenceMapEnumerator_Values<TKey, TValue> : WeakReferenceMapEnumerator<TKey, TValue>, IEnumerator<TValue> where TValue : class
    {
        #region Public Methods
        public virtual TValue Current
        {
            get
            {
                KeyValuePair<TKey, TValue> pair = CurrentPair;
                return pair.Value;
            }
        }
        public override Object CurrentObject
        {
            get
            {
                return Current;
            }
        }
        /// <summary>
        /// Passes both arguments unchanged to the base, so this type differs from the pair
        /// enumerator only in what Current returns.
        /// </summary>
        public WeakReferenceMapEnumerator_Values(Func<TKey, TValue> createValueFromKey, IEnumerator<KeyValuePair<TKey, WeakReference<TValue>>> enumerator)
            : base(createValueFromKey, enumerator)
        { }
        #endregion
    }
}
