/*
 * Holds a pointer to a native observer, which is null from construction, and hands it out; Dispose
 * calls Dispose(true), then suppresses finalization.
 */
using System;

namespace LanvoVan
{
    internal partial class ContractObserver : IDisposable
    {
        private unsafe LanvoVan.JALVOZO.XTObserver* m_ptr;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public unsafe ContractObserver()
        {
            m_ptr = null;
        }

        public unsafe LanvoVan.JALVOZO.XTObserver* GetPointer()
        {
            return m_ptr;
        }
    }
}
