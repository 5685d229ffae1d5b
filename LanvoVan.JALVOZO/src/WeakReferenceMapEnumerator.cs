/*
 * Enumerates a map whose values are held through LanvoVan.WeakReference and hands out strong
 * values, rebuilding any that have been collected. The abstract base forwards MoveNext and Reset
 * to the wrapped enumerator. In CurrentPair it reads the current entry's target. If that target is
 * null, it calls the factory delegate with the key and stores the result back into the same
 * reference. Two subclasses expose that pair either whole or as just its value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal abstract partial class WeakReferenceMapEnumerator<TKey, TValue> : IEnumerator where TValue : class
{
    public virtual KeyValuePair<TKey, TValue> CurrentPair
    {
        get
        {
            KeyValuePair<TKey, LanvoVan.WeakReference<TValue>> entry = this.m_enumerator.Current;
            LanvoVan.WeakReference<TValue> reference = entry.Value;
            TValue value = reference.Target;
            // A null target means the value was collected or never set, so a new value is built
            // from the key and written back into the same reference, where later reads can find it
            // while it stays alive.
            if (value == null)
            {
                value = this.createValueFromKey(entry.Key);
                reference.Target = value;
            }
            return new KeyValuePair<TKey, TValue>(entry.Key, value);
        }
    }

    public WeakReferenceMapEnumerator(Func<TKey, TValue> createValueFromKey, IEnumerator<KeyValuePair<TKey, LanvoVan.WeakReference<TValue>>> enumerator)
    {
        m_createValueFromKey = createValueFromKey;
        m_enumerator = enumerator;
    }

    /// <summary>
    /// U1 marshals the result as a single byte when this method is called across a native boundary.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool MoveNext()
    {
        return this.m_enumerator.MoveNext();
    }

    public virtual void Reset()
    {
        this.m_enumerator.Reset();
    }

    /// <summary>
    /// Rejects a null factory result with InvalidOperationException, so CurrentPair never stores or
    /// returns null.
    /// </summary>
    private TValue createValueFromKey(TKey key)
    {
        TValue value = this.m_createValueFromKey(key);
        if (value == null)
        {
            throw new InvalidOperationException("createValueFromKey delegate must produce non-null result.");
        }
        return value;
    }
}

internal class WeakReferenceMapEnumerator_Pair<TKey, TValue> : WeakReferenceMapEnumerator<TKey, TValue>, IEnumerator<KeyValuePair<TKey, TValue>> where TValue : class
{
    public virtual KeyValuePair<TKey, TValue> Current { get { return base.CurrentPair; } }

    public override object CurrentObject
    {
        get { return this.Current; }
    }

    public WeakReferenceMapEnumerator_Pair(Func<TKey, TValue> createValueFromKey, IEnumerator<KeyValuePair<TKey, LanvoVan.WeakReference<TValue>>> enumerator) : base(createValueFromKey, enumerator)
    {
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
}

internal class WeakReferenceMapEnumerator_Values<TKey, TValue> : WeakReferenceMapEnumerator<TKey, TValue>, IEnumerator<TValue> where TValue : class
{
    public virtual TValue Current
    {
        get
        {
            
            // Reading this can run the factory, since CurrentPair rebuilds any collected value.
            return this.CurrentPair.Value;
        }
    }

    public override object CurrentObject
    {
        get { return this.Current; }
    }

    public WeakReferenceMapEnumerator_Values(Func<TKey, TValue> createValueFromKey, IEnumerator<KeyValuePair<TKey, LanvoVan.WeakReference<TValue>>> enumerator) : base(createValueFromKey, enumerator)
    {
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
}
