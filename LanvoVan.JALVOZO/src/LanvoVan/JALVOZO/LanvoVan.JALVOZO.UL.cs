/*
 * Forwards the universal-login session's user name, customer defaults, permissioned connections
 * and permission checks to the UniversalLoginJALVOZO passed to the constructor, so the session
 * itself stores none of that state. The constructor subscribes to the api's user-name,
 * customer-defaults and permissioned-connection events, then replays the current state at once:
 * ready connections for a user name that is already known, a customer-defaults-changed event, and
 * a connections-added event holding every connection the api has now. Later changes reach the
 * session's own subscribers through the private handlers. Dispose detaches the three handlers
 * before the base Session is disposed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using LanvoVan.JALVOZO.CustomerDefaults;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Session for the central-login mode. It forwards the user name, customer defaults,
    /// permissioned connections and permission checks to the UniversalLoginJALVOZO it was built
    /// with.
    /// </summary>
    internal sealed partial class UniversalLoginSession : Session
    {
        /// <summary>
        /// Typed reference to the same api object that is passed to the base constructor, kept so
        /// the mode-specific members can be reached without a cast.
        /// </summary>
        private UniversalLoginJALVOZO m_ulModeApi;

        /// <summary>
        /// Built once in the constructor, so ToString returns the same text for the whole life of
        /// the session.
        /// </summary>
        private string m_ToStringMessage;

        public override string UserName => m_ulModeApi.UserName;

        public sealed override string ToString()
        {
            return m_ToStringMessage;
        }

        internal UniversalLoginSession(UniversalLoginJALVOZO api, Dispatcher dispatcher)
            : base(api, dispatcher)
        {
            m_ulModeApi = api;
            // A hash code of 4242 at construction gives "[UL 4242]".
            m_ToStringMessage = String.Format("[UL {0}]", GetHashCode());

            bool construction_succeeded = false;
            try
            {
                // Each subscription comes before the matching read of current state, so a change
                // that arrives between the two is still seen, at worst as a duplicate.
                m_ulModeApi.UserNameChanged += this.onApiUserNameChanged;
                string userName = this.UserName;
                // A null or empty name means the user is not known yet, and onApiUserNameChanged
                // loads the connections once a name arrives.
                if (!String.IsNullOrEmpty(userName))
                {
                    this.populateReadyConnectionsFromOFH(userName);
                }

                m_ulModeApi.CustomerDefaultsChanged += this.OnInternalCustomerDefaultsChanged;
                this.raiseCustomerDefaultsChangedEvent();

                m_ulModeApi.PermissionedConnectionsAdded += this.OnInternalPermissionedConnectionsAdded;
                // Wraps every connection the api holds now, so session listeners get one initial
                // batch before later additions come through
                // OnInternalPermissionedConnectionsAdded.
                PermissionedConnectionsAddedEventArgs connections = new PermissionedConnectionsAddedEventArgs(this.PermissionedConnections.Values);
                this.raisePermissionedConnectionsAdded(connections);

                construction_succeeded = true;
            }
            finally
            {
                // Reached when any step above throws; the base session is disposed, and the
                // exception keeps propagating because the finally has no catch.
                if (!construction_succeeded)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Detaches the same three handlers the constructor attached; the null check guards against
        /// m_ulModeApi never having been set.
        /// </summary>
        private void OnInternalDisposing()
        {
            if (m_ulModeApi != null)
            {
                m_ulModeApi.UserNameChanged -= this.onApiUserNameChanged;

                m_ulModeApi.PermissionedConnectionsAdded -= this.OnInternalPermissionedConnectionsAdded;

                m_ulModeApi.CustomerDefaultsChanged -= this.OnInternalCustomerDefaultsChanged;
            }
        }

        internal override sealed CustomerDefaultEntry findCustomerDefaults(InstrumentKey instrumentKey, String customer, Int32 exchangeId, UInt16 brokerId, Int32 gmid)
        {
            // The list is read from the api on every call and a new finder is built over it, so
            // each lookup sees the latest defaults; a null list is passed to the finder unchanged.
            ReadOnlyCollection<CustomerDefaultEntry> entries = this.CustomerDefaults;

            if (entries != null)
            {
                Int32 count = entries.Count;
            }

            CustomerDefaultsFindCustomer finder = new CustomerDefaultsFindCustomer(entries);
            return finder.FindCustomerDefaults(instrumentKey, customer, exchangeId, brokerId, gmid);
        }

        /// <summary>
        /// Same lookup as the overload above, but without the gmid argument.
        /// </summary>
        internal override sealed CustomerDefaultEntry findCustomerDefaults(InstrumentKey instrumentKey, String customer, Int32 exchangeId, UInt16 brokerId)
        {
            ReadOnlyCollection<CustomerDefaultEntry> entries = this.CustomerDefaults;

            if (entries != null)
            {
                Int32 count = entries.Count;
            }

            CustomerDefaultsFindCustomer finder = new CustomerDefaultsFindCustomer(entries);
            return finder.FindCustomerDefaults(instrumentKey, customer, exchangeId, brokerId);
        }

        // No Order Templates in UL Mode
        internal override sealed OrderDefaultEntry findOrderDefaults(InstrumentKey instrumentKey, String templateName, Int32 exchangeId)
        {
            return null; // no order templates in UL
        }

        internal override ReadOnlyCollection<CustomerDefaultEntry> CustomerDefaults
        {
            get
            {
                return m_ulModeApi.CustomerDefaults;
            }
        }

        internal override sealed bool IsUserAllowedToPublishSOD(String riskAccount, out String errorMessage)
        {
            // Goes through m_api, the base session's reference to the api, rather than
            // m_ulModeApi.
            return m_api.IsUserAllowedToPublishSOD(riskAccount, out errorMessage);
        }

        internal override sealed Boolean IsUserAllowedToManualFill(String riskAccount, out String errorMessage)
        {
            return m_api.IsUserAllowedToManualFill(riskAccount, out errorMessage);
        }

        internal override IDictionary<InternalFeedConnectionKey, PermissionedConnection> PermissionedConnections
        {
            get
            {
                return m_ulModeApi.PermissionedConnections;
            }
        }

        internal override sealed void AddPermissionedConnection(InternalFeedConnectionKey feedConnectionKey)
        {
            m_ulModeApi.AddPermissionedConnection(feedConnectionKey);
        }

        /// <summary>
        /// Runs each time the api reports a new user name and reloads ready connections for it; a
        /// name that becomes null or empty triggers nothing.
        /// </summary>
        private void onApiUserNameChanged(object sender, EventArgs e)
        {
            string userName = this.UserName;
            if (!String.IsNullOrEmpty(userName))
            {
                this.populateReadyConnectionsFromOFH(userName);
            }
        }

        private void OnInternalCustomerDefaultsChanged(object sender, EventArgs e)
        {
            this.raiseCustomerDefaultsChangedEvent();
        }

        private void OnInternalPermissionedConnectionsAdded(object sender, PermissionedConnectionsAddedEventArgs e)
        {
            this.raisePermissionedConnectionsAdded(e);
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override sealed void Dispose(Boolean disposing)
        {
            // The try/finally makes sure base.Dispose(true) runs even if removing a handler
            // throws; when disposing is false the handlers are left alone and only the base
            // cleanup runs.
            if (disposing)
            {
                try
                {
                    this.OnInternalDisposing();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
