/*
 * The abstract enumerator serves the non-generic IEnumerator.Current by forwarding to
 * CurrentObject, which each subclass supplies. WeakReference<T> wraps the platform WeakReference
 * behind a typed Target that can be read and reassigned without keeping the object alive.
 */
using System;
using System.Collections;
using System.Collections.Generic;

internal abstract partial class WeakReferenceMapEnumerator<TKey, TValue>
{
    private readonly Func<TKey, TValue> m_createValueFromKey;
    private readonly IEnumerator<KeyValuePair<TKey, LanvoVan.WeakReference<TValue>>> m_enumerator;

    public abstract object CurrentObject { get; }

    object IEnumerator.Current
    {
        get { return this.CurrentObject; }
    }
}

namespace LanvoVan
{
    /// <summary>
    /// A weak reference whose target can be read and replaced.
    /// </summary>
    internal class WeakReference<T> where T : class
    {
        private readonly WeakReference m_reference;

        public WeakReference(T target)
        {
            m_reference = new WeakReference(target);
        }

        public T Target
        {
            // Once the target has been collected, the inner Target is null, and the cast passes
            // that null through.
            get { return (T)m_reference.Target; }
            set { m_reference.Target = value; }
        }
    }
}
