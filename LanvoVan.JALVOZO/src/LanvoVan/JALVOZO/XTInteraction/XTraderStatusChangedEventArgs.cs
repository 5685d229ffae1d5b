using System;

namespace LanvoVan.JALVOZO.XTInteraction
{
    /// <summary>
    /// Provides information about X_TRADER status. 
    /// </summary>
    /// <product>
    /// ---Product Info Start---
    /// Products: XTAPI
    /// ---Product Info End---
    /// </product>
    public class XTraderStatusChangedEventArgs : EventArgs
    {
        #region Member Variables
        private XTraderStatus m_Status;
        #endregion
        /// <summary>
        /// The status is stored as given, with no copy and no null check.
        /// </summary>
        public XTraderStatusChangedEventArgs(XTraderStatus status) : base()
        {
            m_Status = status;
        }

        #region Properties
        /// <summary>
        /// Gets the current status of the X_TRADER.
        /// </summary>
        /// <value>X_TRADER's current status.</value>
        public XTraderStatus Status =>m_Status;
        #endregion
    }
}
