using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;

namespace LanvoVan.JALVOZO.Autospreader
{
    #region AutoSpreader
    /// <summary>
    /// This is the main class that holds information about the autospreader synthetic.
    /// </summary>
    public partial class SpreadDetails
    {
        #region Private Members ========================================

        private unsafe CSpreadParams* m_spreadParamsNativePtr;
        private unsafe CSpreadParams* m_originalSpreadParamsNativePtr;
        private string m_originalName;
        private Legs m_legs;

        #endregion

        #region Public members =========================================

        /// <summary>
        /// Upper bound on the number of legs a spread may hold; it is static and mutable, so a
        /// change affects every spread.
        /// </summary>
        internal static int MaxLegsAllowed = 10;

        /// <summary>
        /// Collection of SpreadLegDetails which represents the individual legs that make up this spread.
        /// </summary>
        public Legs Legs
        {
            get { return m_legs; }
        }
        #endregion

        #region Public Properties ======================================

        internal unsafe int BaseNumerator
        {
            get
            {
                int ret = CSpreadParams.GetBaseNumerator(m_spreadParamsNativePtr);
                // Keeps this object reachable until the native read returns, so a finalizer cannot
                // run DetachRiskManager while the pointer is still in use.
                GC.KeepAlive(this);
                return ret;
            }
        }

        internal unsafe int BaseDenominator
        {
            get
            {
                int ret = CSpreadParams.GetBaseDenominator(m_spreadParamsNativePtr);
                GC.KeepAlive(this);
                return ret;
            }
        }

        internal unsafe bool IsQueueHolderEnabled
        {
            get
            {
                bool ret = CSpreadParams.IsQueueHolderEnabled(m_spreadParamsNativePtr);
                GC.KeepAlive(this);
                return ret;
            }
        }

        internal unsafe int CalculatedNumerator
        {
            get
            {
                int ret = CSpreadParams.GetCalculatedNumerator(m_spreadParamsNativePtr);
                GC.KeepAlive(this);
                return ret;
            }
        }

        internal unsafe int CalculatedDenominator
        {
            get
            {
                int ret = CSpreadParams.GetCalculatedDenominator(m_spreadParamsNativePtr);
                GC.KeepAlive(this);
                return ret;
            }
        }

        internal unsafe int Decimals
        {
            get
            {
                int ret = CSpreadParams.GetDecimals(m_spreadParamsNativePtr);
                GC.KeepAlive(this);
                return ret;
            }
        }

        internal unsafe int Precision
        {
            get
            {
                int ret = CSpreadParams.GetPrecision(m_spreadParamsNativePtr);
                GC.KeepAlive(this);
                return ret;
            }
        }

        #endregion

        /// <summary>
        /// Removes all existing legs and then recalculates the base numerator and denominator.
        /// </summary>
        internal unsafe void RemoveAllLegs()
        {
            // Clearing is followed by Recalculate so derived pricing values do not reflect legs
            // that no longer exist.
            CSpreadParams.RemoveAllLegs(m_spreadParamsNativePtr);
            CSpreadParams.Recalculate(m_spreadParamsNativePtr);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Inserts a new spread leg in the collection and recalculates the base numerator and denominator.
        /// </summary>
        internal unsafe ASReturnCodes InsertLeg(int index, SpreadLegDetails spreadLegDetail)
        {
            // Sets the leg's UDP flag from the spread's yield-spread state before the leg joins
            // the native list.
            spreadLegDetail.EnableUDP(IsYieldSpread());
            // The index is cast to UInt32; a negative value would wrap to a large number, so
            // callers must range-check first, as Insert does.
            CSpreadParams.InsertLeg(m_spreadParamsNativePtr, (UInt32)index, spreadLegDetail.GetNativeLegPtr());
            // Recalculates after every insert so the calculated numerator, denominator, decimals
            // and precision match the current legs.
            CSpreadParams.Recalculate(m_spreadParamsNativePtr);
            // Always reports Success; a native failure during insert or recalculation is not
            // turned into a return code here.
            return ASReturnCodes.Success;
        }

        /// <summary>
        /// Recalculates the sprad details. Called when any existing leg property is changed.
        /// </summary>
        internal unsafe void Recalculate()
        {
            // Unlike the other members, this does not call GC.KeepAlive after the native call.
            CSpreadParams.Recalculate(m_spreadParamsNativePtr);
        }

        /// <summary>
        /// Returns the raw native pointer; the caller must keep this SpreadDetails alive while
        /// using it, or the native memory may be released under it.
        /// </summary>
        internal unsafe CSpreadParams* GetSpreadParamsPtr()
        {
            return m_spreadParamsNativePtr;
        }

        internal unsafe CSpreadParams* GetOriginalSpreadParamsPtr()
        {
            return m_originalSpreadParamsNativePtr;
        }

        /// <summary>
        /// Allows corrupted-state exceptions raised by native code during cleanup to reach this
        /// method's handlers instead of bypassing them.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Only the finalizer path (disposing == false) detaches the risk manager; an explicit
            // Dispose(true) does nothing here.
            if (!disposing)
            {
                DetachRiskManager();
            }
        }

    }

    /// <summary>
    /// Implements an enumerator for a collection of spread legs that implements the ICollection and IEnumerable interfaces
    /// Collection of SpreadLegDetails that make up a SpreadDetails.
    /// </summary>
    public partial class Legs : ICollection, IEnumerable<SpreadLegDetails>
    {
        private SpreadDetails m_spreadDetails;

        /// <summary>
        /// Initializes a new instance of the leg collection class.
        /// </summary>
        /// <param name="spreadDetails">The spread to track.</param>
        public Legs(SpreadDetails spreadDetails)
        {
            m_spreadDetails = spreadDetails;
        }

        /// <summary>
        /// Gets a value indicating whether access to the collection is synchronized (thread-safe).
        /// </summary>
        public virtual bool IsSynchronized
        {
            // Access is not synchronized; callers sharing a collection across threads must lock it
            // themselves.
            get { return false; }
        }

        /// <summary>
        /// Gets an object that can be used to synchronize access to the collection.
        /// </summary>
        public virtual object SyncRoot
        {
            // There is no sync object, so SyncRoot cannot be used to lock this collection.
            get { return null; }
        }

        /// <summary>
        /// Removes all of the legs in the collection.
        /// </summary>
        public void Clear()
        {
            // Delegates to the spread so that clearing also triggers recalculation.
            m_spreadDetails.RemoveAllLegs();
        }

        /// <summary>
        /// Inserts a leg at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index.</param>
        /// <param name="spreadLegDetail">The leg to insert.</param>
        /// <returns>ASReturnCodes</returns>
        public ASReturnCodes Insert(int index, SpreadLegDetails spreadLegDetail)
        {
            // Index equal to Count is allowed and means insert at the end; for example, with 3
            // legs, indexes 0 to 3 are valid.
            if (index < 0 || index > this.Count)
                throw new IndexOutOfRangeException("Index Out Of Range");
            return m_spreadDetails.InsertLeg(index, spreadLegDetail);
        }

        /// <summary>
        /// Inserts the leg at the end of the collcection.
        /// </summary>
        /// <param name="spreadLegDetail">The leg to insert.</param>
        /// <returns>ASReturnCodes</returns>
        public ASReturnCodes Append(SpreadLegDetails spreadLegDetail)
        {
            return m_spreadDetails.AppendLeg(spreadLegDetail);
        }

        /// <summary>
        /// Removes the SpreadLegDetails at the given index.
        /// </summary>
        public bool Remove(int index)
        {
            return m_spreadDetails.RemoveLeg(index);
        }
        #region IEnumerable interface implementation
        //Implementation for IEnumerable interface

        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator forwards to the typed one so both return the same
            // sequence.
            return GetEnumerator();
        }
        #endregion
    }
    #endregion
}
