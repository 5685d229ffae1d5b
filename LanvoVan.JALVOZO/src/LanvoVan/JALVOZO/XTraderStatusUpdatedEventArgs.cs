using System;
using LanvoVan.JALVOZO.XTInteraction;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Contains information about the X_TRADER status at the time the Updated observable signaled.
    /// </summary>
    /// <product>
    /// ---Product Info Start---
    /// Products: XTAPI
    /// ---Product Info End---
    /// </product>
    internal class XTraderStatusUpdatedEventArgs : EventArgs
    {
        #region Member Variables
        /// <summary>
        /// Both statuses are stored as references, so the pair shows the two snapshots exactly as
        /// passed in.
        /// </summary>
        private XTraderStatus m_OldStatus;
        private XTraderStatus m_NewStatus;
        #endregion

        #region Constructors & Destructors
        /// <summary>
        /// Either argument may be null; nothing here checks them.
        /// </summary>
        public XTraderStatusUpdatedEventArgs(XTraderStatus oldStatus, XTraderStatus newStatus) : base()
        {
            m_OldStatus = oldStatus;
            m_NewStatus = newStatus;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the X_TRADER's old status.
        /// </summary>
        /// <value>X_TRADER's old status.</value>
        public XTraderStatus OldStatus => m_OldStatus;

        /// <summary>
        /// Gets the X_TRADER's new status.
        /// </summary>
        /// <value>X_TRADER's new status.</value>
        public XTraderStatus NewStatus => m_NewStatus;
        #endregion
    }
}
