/*
 * Event data that wraps one ConnectionStatus, stored as passed at construction and exposed
 * read-only.
 */
using System;

namespace LanvoVan.JALVOZO
{
    public class ConnectionStatusUpdateEventArgs : EventArgs
    {
	    private ConnectionStatus m_Status;

        public ConnectionStatusUpdateEventArgs(ConnectionStatus status)
        {
            this.m_Status = status;
        }

        public ConnectionStatus Status =>
            this.m_Status;
    }
}
