using System;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// The event arg for gateway login update events.
    /// </summary>
    internal class GatewayLoginUpdatedEventArgs : EventArgs
    {
        /// <summary>
        /// Carries no data; only the fact that the event fired matters.
        /// </summary>
        public GatewayLoginUpdatedEventArgs()
        {
        }
    }

    /// <summary>
    /// Data associated with audit trail message events
    /// </summary>
    internal class AuditTrailMessageEventArgs : System.EventArgs
    {
        /// <summary>
        /// Construct a new instance 
        /// </summary>
        /// <param name="auditStatus">Status of the Order/Fill API</param>
        /// <param name="message">Message being logged to the trail</param>
        public AuditTrailMessageEventArgs(AuditStatus auditStatus, String message)
        {
            // Stored as given; null or empty messages are passed through unchanged.
            m_Message = message;
            m_AuditStatus = auditStatus;
        }

        /// <summary>
        /// Retrieves message being logged to the trail
        /// </summary>
        public String Message
        {
            get
            {
                return m_Message;
            }
        }

        /// <summary>
        /// Retrieves status of API
        /// </summary>
        public AuditStatus AuditStatus
        {
            get
            {
                return m_AuditStatus;
            }
        }

        /// <summary>
        /// Both fields are set once in the constructor and have no setters.
        /// </summary>
        private String m_Message;
        private AuditStatus m_AuditStatus;
    }

} // namespace LanvoVan.JALVOZO
