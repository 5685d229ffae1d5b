/*
 * Owns a pointer to a native smart wrapper and frees it on Dispose. The disposing path passes the
 * pointer to Module1.avej, deletes it and nulls the field, and throwIfDisposed then reports a null
 * field as ObjectDisposedException.
 */
using System;
using System.Runtime.ExceptionServices;
using boost;

internal partial class NativeHandle : IDisposable
{
    private unsafe WrPointer* m_pNativeSmart;
    private unsafe void throwIfDisposed()
    {
        if (this.m_pNativeSmart == null)
        {
            throw new ObjectDisposedException(string.Empty);
        }
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual unsafe void Dispose(bool disposing)
    {
        if (disposing)
        {
            WrPointer* pNativeSmart = this.m_pNativeSmart;
            if (pNativeSmart != null)
            {
                Module1.avej(pNativeSmart);
                Module1.delete(pNativeSmart);
            }
            // Nulling the field makes a second Dispose skip both native calls.
            this.m_pNativeSmart = null;
        }
        else
        {
            // When not disposing, only FinalizeNative runs and the pointer field is left as it is.
            this.FinalizeNative();
        }
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
}
