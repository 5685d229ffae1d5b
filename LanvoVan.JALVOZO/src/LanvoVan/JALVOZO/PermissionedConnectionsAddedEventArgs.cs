/*
 * Event data holding PermissionedConnection pairs, exposed unchanged through AddedConnections.
 */
using System;
using System.Collections.Generic;

namespace LanvoVan.JALVOZO
{
    class PermissionedConnectionsAddedEventArgs : EventArgs 
    {
        private IEnumerable<PermissionedConnection> m_Added;

        public PermissionedConnectionsAddedEventArgs(IEnumerable<PermissionedConnection> added)
        {
            // Keeps the sequence reference without copying or enumerating it, so handlers see the
            // source as it is when they read it.
            m_Added = added;
        }
        /// <summary>
        /// <see cref="PermissionedConnection"/>.
        /// </summary>
        public IEnumerable<PermissionedConnection> AddedConnections
        {
            get
            {
                return m_Added;
            }
        }
    }

}
