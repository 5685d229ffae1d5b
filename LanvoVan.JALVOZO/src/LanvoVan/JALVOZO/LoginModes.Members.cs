/*
 * Adds members to login-mode, session and defaults classes. Event accessors store subscribers in
 * handler fields. Login and ready-connection work is handed to the core. Two lookups pick customer
 * and order default entries. The customer lookup first filters on customer, broker and gmid, then
 * uses the order template lookup's market, product, product type and gateway test, so an "any"
 * field is treated the same in both. Both lookups return the first matching entry in collection
 * order, so the order of the defaults list decides between overlapping entries.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using LanvoVan.JALVOZO.CustomerDefaults;

namespace LanvoVan.JALVOZO
{
    public sealed partial class XTraderModeJALVOZO
    {
        private XTraderModeSession _session;

        internal XTraderModeJALVOZO(XTraderModeJALVOZOOptions options, ApiInitializeHandler callback)
            : base(options, callback)
        {
        }

        /// <summary>
        /// The accessors only combine delegates into and remove them from
        /// InternalXTraderStatusUpdated_handlers; removing a handler that was never added leaves
        /// the field unchanged.
        /// </summary>
        internal event EventHandler<XTraderStatusUpdatedEventArgs> InternalXTraderStatusUpdated
        {
            add { InternalXTraderStatusUpdated_handlers += value; }
            remove { InternalXTraderStatusUpdated_handlers -= value; }
        }

        /// <summary>
        /// Same field-backed pattern: a handler added twice is invoked twice and has to be removed
        /// twice.
        /// </summary>
        internal event EventHandler CustomerDefaultsChanged
        {
            add { CustomerDefaultsChanged_handlers += value; }
            remove { CustomerDefaultsChanged_handlers -= value; }
        }

        internal event EventHandler<PermissionedConnectionsAddedEventArgs> PermissionedConnectionsAdded
        {
            add { PermissionedConnectionsAdded_handlers += value; }
            remove { PermissionedConnectionsAdded_handlers -= value; }
        }

        /// <summary>
        /// Nothing is passed to the core, so the stop is not tied to any one login object.
        /// </summary>
        private static void stopXTMonitor()
        {
            NativeModule.StopXTMonitor();
        }
    }

    public sealed partial class UniversalLoginJALVOZO
    {
        private string m_UserName;
        private readonly ReaderWriterLockSlim m_UserNameLock = new ReaderWriterLockSlim();
        private bool m_AvoidCrossingIsLocked;

        /// <summary>
        /// Logs the user in to the price and order servers of every gateway the hub lists.
        /// </summary>
        private void TryPriceAndOrderLogin()
        {
            // The login object itself goes to the core together with m_UserName and m_Password;
            // this method returns nothing, so it reports no outcome.
            NativeModule.LoginPriceAndOrderServers(this, m_UserName, m_Password);
        }

        private void GatewayListUpdatedHandler(object sender, GatewayListUpdatedEventArgs e)
        {
            // The event arguments are not used; every gateway list update forwards to
            // OnSOLMEDEXHubGatewayListChanged.
            OnSOLMEDEXHubGatewayListChanged();
        }
    }

    internal partial class GatewayListSubscription
    {
        internal event EventHandler<GatewayListUpdatedEventArgs> GatewayListUpdated
        {
            add { GatewayListUpdated_handlers += value; }
            remove { GatewayListUpdated_handlers -= value; }
        }
    }

    internal sealed partial class XTraderModeSession
    {
        /// <summary>
        /// Asks the core which of the user's connections are ready and permissions them.
        /// </summary>
        internal void populateReadyConnectionsFromOFH(string userName)
        {
            NativeModule.PopulateReadyConnections(userName);
        }
    }

    internal sealed partial class UniversalLoginSession
    {
        /// <summary>
        /// Makes the same core call as XTraderModeSession, so both login modes permission ready
        /// connections the same way, with only the user name as input.
        /// </summary>
        internal void populateReadyConnectionsFromOFH(string userName)
        {
            NativeModule.PopulateReadyConnections(userName);
        }
    }

    public abstract partial class Session
    {
        /// <summary>
        /// Turns the orders into market orders and sends them without a price check.
        /// </summary>
        internal virtual unsafe bool doConvertToMarketOrderAndSend(IEnumerable<OrderProfileBase> batchOrder)
        {
            // Every profile's native order is switched to a market order type before any is sent.
            // batchOrder is enumerated here and again by SendOrder, so it has to yield the same
            // profiles both times.
            foreach (OrderProfileBase orderProfile in batchOrder)
                NativeModule.SetMarketOrderType(orderProfile.getNativeOrderRef());
            // The bool result of SendOrder is returned unchanged.
            return SendOrder(batchOrder, null, false, true, false, false);
        }
    }
}

namespace LanvoVan.JALVOZO.CustomerDefaults
{
    /// <summary>
    /// Finds the customer defaults entry of a customer for an instrument on a gateway: the
    /// customer, broker and gmid must match, and market, product, product type and gateway must
    /// match or be "any".
    /// </summary>
    internal class CustomerDefaultsFindCustomer
    {
        /// <summary>
        /// May be null, in which case every lookup returns null.
        /// </summary>
        private readonly ReadOnlyCollection<CustomerDefaultEntry> m_customerDefaults;

        public CustomerDefaultsFindCustomer(ReadOnlyCollection<CustomerDefaultEntry> customerDefaults)
        {
            m_customerDefaults = customerDefaults;
        }

        public CustomerDefaultEntry FindCustomerDefaults(InstrumentKey instrumentKey, string customer, int exchangeId, ushort brokerId)
        {
            // A gmid of 0 turns the gmid test off, so entries match on customer, broker and
            // instrument alone.
            return FindCustomerDefaults(instrumentKey, customer, exchangeId, brokerId, 0);
        }

        public CustomerDefaultEntry FindCustomerDefaults(InstrumentKey instrumentKey, string customer, int exchangeId, ushort brokerId, int gmid)
        {
            if (m_customerDefaults == null)
                return null;
            foreach (CustomerDefaultEntry entry in m_customerDefaults)
            {
                // Customer uses string ==, which is ordinal and case-sensitive; a null customer
                // only matches entries whose Customer is null.
                if (entry.Customer != customer || entry.Broker.BrokerId != brokerId)
                    continue;
                // An entry GMId of 0 or -1 acts as a wildcard. Example: gmid 5 skips an entry with
                // GMId 7 but keeps entries with GMId 0, -1 or 5.
                if (gmid != 0 && entry.GMId != 0 && entry.GMId != -1 && entry.GMId != gmid)
                    continue;
                if (OrderDefaultsFindOrderTemplate.Matches(entry, instrumentKey, exchangeId))
                    return entry;
            }
            return null;
        }
    }

    internal partial class OrderDefaultsFindOrderTemplate
    {
        /// <summary>
        /// The first entry of the template (the default template when none is named) that
        /// matches the instrument on the gateway.
        /// </summary>
        public OrderDefaultEntry FindOrderTemplate(InstrumentKey instrumentKey, string templateName, int exchangeId)
        {
            if (m_orderDefaults == null)
                return null;
            // A null or empty name selects DefaultOrderTemplate; the template names are then
            // compared case-sensitively with ==.
            string template = string.IsNullOrEmpty(templateName) ? DefaultOrderTemplate : templateName;
            foreach (OrderDefaultEntry entry in m_orderDefaults)
            {
                if (entry.OrderTemplate == template && Matches(entry, instrumentKey, exchangeId))
                    return entry;
            }
            return null;
        }

        internal static bool Matches(OrderDefaultEntry entry, InstrumentKey instrumentKey, int exchangeId)
        {
            ProductKey productKey = instrumentKey.ProductKey;
            // Each test passes when the entry field IsAny and otherwise needs equality with the
            // instrument's value; a specific market with no Exchange value never matches.
            if (!entry.Market.IsAny && !(entry.Market.Exchange.HasValue && entry.Market.Exchange.Value == productKey.MarketKey))
                return false;
            if (!entry.Product.IsAny && entry.Product.ProductName != productKey.Name)
                return false;
            if (!entry.ProductType.IsAny && !(entry.ProductType.ProductType.HasValue && entry.ProductType.ProductType.Value == productKey.Type))
                return false;
            // exchangeId is used as a gateway id. A new GatewayKey is built for its name once per
            // entry that reaches this test.
            if (!entry.Gateway.IsAny && entry.Gateway.GatewayName != new GatewayKey(exchangeId).Name)
                return false;
            return true;
        }
    }
}

namespace LanvoVan.JALVOZO.Internal
{
    internal sealed partial class InternalTTAPI
    {
        internal enum StartupStatus
        {
            NotStarted,
            InProgress,
            Completed,
            Failed,
        }

        private static readonly ReaderWriterLockSlim s_instanceLock = new ReaderWriterLockSlim();
        /// <summary>
        /// Static, so one startup state is shared by the whole process.
        /// </summary>
        private static StartupStatus s_StartupStatus = StartupStatus.NotStarted;
        private static bool s_shutdownCompleted;

        /// <summary>
        /// The one internal API of the process, once created.
        /// </summary>
        internal static InternalTTAPI Instance { get; private set; }
    }
}
