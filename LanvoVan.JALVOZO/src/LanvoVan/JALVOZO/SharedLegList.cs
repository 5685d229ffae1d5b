/*
 * A list of SharedInstrumentLeg items that also owns two handle objects wrapping native leg lists
 * and exposes their raw pointers. Disposing it releases both handles, and the finally makes sure
 * the full leg list handle is disposed even if disposing the other handle throws. A call with
 * disposing false releases nothing here.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using norreza;

namespace LanvoVan.JALVOZO
{
    [DefaultMember("Item")]
    partial class SharedLegList : List<SharedInstrumentLeg>, IDisposable
    {
        #region Members
        /// <summary>
        /// The only field with a setter, exposed through the Combination property.
        /// </summary>
        Combination m_combo;

        /// <summary>
        /// Readonly, so it can be assigned only in a constructor, and it is disposed together with
        /// m_legList.
        /// </summary>
        readonly FullLegListHandle m_fullLegList;

        readonly LegListHandle m_legList;
        #endregion

        #region Properties
        public Combination Combination
        {
            get { return m_combo; }
            set { m_combo = value; }
        }
        #endregion // Properties

        #region Methods
        /// <summary>
        /// The unmanaged pointer is not tracked by the garbage collector, so holding it does
        /// nothing to keep this list or its handle alive.
        /// </summary>
        unsafe public norreza.LegList* GetCoreLegList_use_GC_KeepAlive()
        {
            return m_legList.GetPointer();
        }

        unsafe public FullLegList* GetFullCoreLegList_use_GC_KeepAlive()
        {
            return m_fullLegList.GetPointer();
        }

        public void NoOp()
        {
        }
        #endregion // Methods

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                try
                {
                    m_legList.Dispose();
                }
                finally
                {
                    m_fullLegList.Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
