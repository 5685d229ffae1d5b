/*
 * Sessions in the desktop front-end mode forward user name, customer and order defaults,
 * permissioned connections and permission checks to XTraderModeJALVOZO, and make the right to
 * trade depend on the front end's reported status. The constructor subscribes to the api's status,
 * customer-defaults and permissioned-connection events, replays current state to session
 * listeners, and finally computes the trade permission. When availability flips, the status
 * handler recomputes that permission, notifies the market catalog and reloads ready connections.
 * Dispose detaches the handlers before base disposal, and sending go-to-market orders is refused
 * with an exception.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using LanvoVan.JALVOZO.CustomerDefaults;
using LanvoVan.JALVOZO.XTInteraction;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Session for the desktop front-end mode. Besides forwarding defaults and connections to
    /// XTraderModeJALVOZO, it makes trading depend on the front end being available.
    /// </summary>
    internal sealed partial class XTraderModeSession : Session
    {
        /// <summary>
        /// Typed reference to the api also held by the base Session as m_api.
        /// </summary>
        private XTraderModeJALVOZO m_xtModeApi;

        private string m_ToStringMessage;

        internal XTraderModeSession(XTraderModeJALVOZO api, Dispatcher dispatcher)
            : base(api, dispatcher)
        {
            m_xtModeApi = api;
            // A hash code of 77 gives "[X 77]".
            m_ToStringMessage = String.Format("[X {0}]", GetHashCode());

            bool construction_succeeded = false;
            try
            {
                // Subscribing before reading the current status means later availability changes
                // are not missed.
                m_xtModeApi.InternalXTraderStatusUpdated += this.OnInternalXTraderStatusUpdated;
                this.OnInternalXTraderStatusUpdated(this.m_xtModeApi, new XTraderStatusUpdatedEventArgs(this.m_xtModeApi.XTraderStatus, this.m_xtModeApi.XTraderStatus));

                m_xtModeApi.CustomerDefaultsChanged += this.OnInternalCustomerDefaultsChanged;
                this.raiseCustomerDefaultsChangedEvent();

                m_xtModeApi.PermissionedConnectionsAdded += this.OnInternalPermissionedConnectionsAdded;
                PermissionedConnectionsAddedEventArgs connections = new PermissionedConnectionsAddedEventArgs(this.PermissionedConnections.Values);
                this.raisePermissionedConnectionsAdded(connections);

                // This assignment goes to the base property's stored value; the getter below ANDs
                // it with live front-end availability.
                this.IsUserAllowedToTrade = this.m_api.IsUserAllowedToTrade(this.UserName);

                construction_succeeded = true;
            }
            finally
            {
                // If any subscription or replay above throws, the base session is disposed and the
                // exception still propagates.
                if (!construction_succeeded)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Removes exactly the three handlers the constructor attached.
        /// </summary>
        private void OnInternalDisposing()
        {
            if (m_xtModeApi != null)
            {
                m_xtModeApi.InternalXTraderStatusUpdated -= this.OnInternalXTraderStatusUpdated;

                m_xtModeApi.CustomerDefaultsChanged -= this.OnInternalCustomerDefaultsChanged;

                m_xtModeApi.PermissionedConnectionsAdded -= this.OnInternalPermissionedConnectionsAdded;
            }
        }

        public override string UserName => m_xtModeApi.UserName;

        public sealed override string ToString()
        {
            return m_ToStringMessage;
        }

        internal override sealed Boolean IsUserAllowedToPublishSOD(String riskAccount, out String errorMessage)
        {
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
                return m_xtModeApi.PermissionedConnections;
            }
        }

        internal override sealed void AddPermissionedConnection(InternalFeedConnectionKey feedConnectionKey)
        {
            m_xtModeApi.AddPermissionedConnection(feedConnectionKey);
        }

        internal override sealed CustomerDefaultEntry findCustomerDefaults(InstrumentKey instrumentKey, String customer, Int32 exchangeId, UInt16 brokerId, Int32 gmid)
        {
            // Reads the api's current list on every call and builds a fresh finder, so updated
            // defaults take effect at once; a null list is passed through as is.
            ReadOnlyCollection<CustomerDefaultEntry> entries = m_xtModeApi.CustomerDefaults;

            if (entries != null)
            {
                Int32 count = entries.Count;
            }

            CustomerDefaultsFindCustomer finder = new CustomerDefaultsFindCustomer(entries);

            return finder.FindCustomerDefaults(instrumentKey, customer, exchangeId, brokerId, gmid);
        }

        internal override sealed CustomerDefaultEntry findCustomerDefaults(InstrumentKey instrumentKey, String customer, Int32 exchangeId, UInt16 brokerId)
        {
            ReadOnlyCollection<CustomerDefaultEntry> entries = m_xtModeApi.CustomerDefaults;

            if (entries != null)
            {
                Int32 count = entries.Count;
            }

            CustomerDefaultsFindCustomer finder = new CustomerDefaultsFindCustomer(entries);

            return finder.FindCustomerDefaults(instrumentKey, customer, exchangeId, brokerId);
        }

        /// <summary>
        /// Checks run in a fixed order: credential mismatch first (it is the only case that also
        /// sets IsApiDead), then not running, then an invalid operational mode. msg and IsApiDead
        /// are written only when false is returned.
        /// </summary>
        private bool ValidateXTOrderSendStatus(ref String msg, ref Boolean IsApiDead)
        {
            XTraderStatus xtraderStatus = m_xtModeApi.XTraderStatus;

            // An unavailable status that has none of the three flags below still falls through and
            // returns true.
            if (!xtraderStatus.IsAvailable)
            {
                if (xtraderStatus.IsCredentialMismatch)
                {
                    msg = "X_TRADER credentials have changed and no longer match JALVOZO. Order was not sent.";
                    IsApiDead = true;
                    return false;
                }

                if (!xtraderStatus.IsRunning)
                {
                    msg = "X_TRADER is down. Order was not sent.";
                    return false;
                }

                if (!xtraderStatus.ValidOperationalMode)
                {
                    msg = "X_TRADER is not running in Pro Mode. Order was not sent.";
                    return false;
                }
            }

            return true;
        }

        private void OnInternalXTraderStatusUpdated(object sender, XTraderStatusUpdatedEventArgs e)
        {
            // Only a change in availability matters; other status changes leave permissions, the
            // catalog and connections untouched. For example, an update going from available to
            // unavailable makes IsUserAllowedToTrade false and calls UserLimitUpdated, but loads
            // no connections.
            if (e.NewStatus.IsAvailable != e.OldStatus.IsAvailable)
            {
                this.IsUserAllowedToTrade = this.m_api.IsUserAllowedToTrade(this.UserName);
                this.MarketCatalog.UserLimitUpdated();

                // Here only null is excluded, so an empty user name is still passed to
                // populateReadyConnectionsFromOFH.
                if (e.NewStatus.IsAvailable && this.UserName != null)
                {
                    this.populateReadyConnectionsFromOFH(this.UserName);
                }
            }
        }

        private void OnInternalCustomerDefaultsChanged(object sender, EventArgs e)
        {
            this.raiseCustomerDefaultsChangedEvent();
        }

        private void OnInternalPermissionedConnectionsAdded(Object sender, PermissionedConnectionsAddedEventArgs e)
        {
            this.raisePermissionedConnectionsAdded(e);
        }

        internal override sealed OrderDefaultEntry findOrderDefaults(InstrumentKey instrumentKey, String templateName, Int32 exchangeId)
        {
            ReadOnlyCollection<OrderDefaultEntry> entries = m_xtModeApi.OrderDefaults;

            // A null or empty template list returns null before any finder is built.
            if (entries == null || entries.Count < 1)
            {
                return null;
            }

            OrderDefaultsFindOrderTemplate finder = new OrderDefaultsFindOrderTemplate(entries);
            return finder.FindOrderTemplate(instrumentKey, templateName, exchangeId);
        }

        internal override sealed Boolean doConvertToMarketOrderAndSend(IEnumerable<OrderProfileBase> batchOrder)
        {
            // Always throws, whatever batch is passed.
            throw new NotSupportedException("Sending go-to-market orders through X_TRADER is not supported");
        }

        internal override Boolean IsUserAllowedToTrade
        {
            get
            {
                // Both conditions must hold: if the front end is unavailable, trading is refused
                // even when the base permission is true.
                Boolean xAvailable = m_xtModeApi.XTraderStatus.IsAvailable;
                Boolean userCleared = base.IsUserAllowedToTrade;

                return xAvailable && userCleared;
            }
        }

        internal override ReadOnlyCollection<CustomerDefaultEntry> CustomerDefaults
        {
            get
            {
                return m_xtModeApi.CustomerDefaults;
            }
        }

        /// <summary>
        /// Like XTraderStatus below, this is read from the api on every access.
        /// </summary>
        internal Dispatcher XTMonitorDispatcher
        {
            get
            {
                return m_xtModeApi.XTMonitorDispatcher;
            }
        }

        internal XTraderStatus XTraderStatus => m_xtModeApi.XTraderStatus;

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override sealed void Dispose(Boolean disposing)
        {
            // The try/finally makes sure base.Dispose(true) runs even if unhooking the handlers
            // throws; on the finalizer path only the base cleanup runs.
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
