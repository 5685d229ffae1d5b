/*
 * Wrappers that each hold one raw native pointer, set to null by the constructor. GetPointer
 * returns that pointer as it is, and Dispose runs Dispose(true) and then suppresses finalization.
 */
using System;
using norreza;

namespace LanvoVan
{
    partial class FullLegListHandle : IDisposable
    {
        /// <summary>
        /// Until something assigns it, this stays null, so GetPointer returns null.
        /// </summary>
        unsafe private FullLegList *m_ptr;

        unsafe public FullLegList *GetPointer() { return m_ptr; }

        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }

        unsafe public FullLegListHandle() { m_ptr = null; }
    }

    partial class LegListHandle : IDisposable
    {
        unsafe private LegList *m_ptr;

        unsafe public LegList *GetPointer() { return m_ptr; }

        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }

        unsafe public LegListHandle() { m_ptr = null; }
    }
}
