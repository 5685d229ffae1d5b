using System;
using System.Collections.Generic;
using System.Threading;

namespace LanvoVan.JALVOZO
{
    internal partial class DictionaryAdapter<TKey, TValue>
    {
        /// <summary>
        /// A view of the dictionary; a read-only view refuses every write.
        /// </summary>
        internal DictionaryAdapter(IDictionary<TKey, TValue> dictionaryToWrap, bool isReadOnly)
        {
            m_dictionaryToWrap = dictionaryToWrap;
            IsReadOnly = isReadOnly;
        }
    }

    public partial class OrderFeed
    {
        internal OrderFeed(Market market, FeedConnectionKey feedConnectionKey)
            : base(market, feedConnectionKey)
        {
        }

        /// <summary>
        /// The gateway member id of the connection.
        /// </summary>
        internal int GmId => ConnectionKey.GmId;
    }

    public sealed partial class ProductCatalogSubscription
    {
        internal ProductCatalogSubscription(Market market, Dispatcher dispatcher)
            : base(market.Session, dispatcher)
        {
            m_Market = market;
        }
    }

    public sealed partial class InstrumentCatalogSubscription
    {
        internal InstrumentCatalogSubscription(Product product, Dispatcher dispatcher)
            : base(product.Session, dispatcher)
        {
            m_Product = product;
        }
    }

    public abstract partial class MarketCatalog
    {
        public event EventHandler<MarketCatalogUpdatedEventArgs> MarketsUpdated
        {
            add { MarketsUpdated_handlers += value; }
            remove { MarketsUpdated_handlers -= value; }
        }
    }

    public abstract partial class Session
    {
        internal event EventHandler<PermissionedConnectionsAddedEventArgs> PermissionedConnectionsAdded
        {
            add { PermissionedConnectionsAdded_handlers += value; }
            remove { PermissionedConnectionsAdded_handlers -= value; }
        }

        /// <summary>
        /// Sends a change of an order; a change that only reduces it need not pass the risk check.
        /// </summary>
        internal bool SendOrder(OrderProfileBase orderProfile, bool skipRiskManager)
        {
            return SendOrder(orderProfile, null, skipRiskManager, true, true, true);
        }

        /// <summary>
        /// Whether the trader of the connection may trade: the user must be allowed to trade and
        /// the connection permissioned for the session.
        /// </summary>
        internal bool canTraderTrade(FeedConnectionKey connectionKey)
        {
            if (!m_IsUserAllowedToTrade)
                return false;
            foreach (PermissionedConnection connection in PermissionedConnections.Values)
            {
                if (connection.ActualConnectionKey.Equals(connectionKey))
                    return true;
            }
            return false;
        }
    }

    public abstract partial class JALVOZO
    {
        private readonly Internal.ProductOriginStore m_productOriginStore = new Internal.ProductOriginStore();

        internal IProductOriginStore ProductOriginStore => m_productOriginStore;

        /// <summary>
        /// The user name orders are monitored under; the login user unless set otherwise.
        /// </summary>
        internal string MonitoringUserName { get; set; }
    }

    public partial struct BrokerKey
    {
        internal BrokerKey(ushort id)
        {
            m_id = id;
        }
    }

    public partial struct CompanyKey
    {
        internal CompanyKey(ushort id)
        {
            m_id = id;
        }
    }

    internal partial class TickingEqualityComparer
    {
        /// <summary>
        /// Details tick alike when they belong to the same instrument and tick the same way.
        /// </summary>
        public bool Equals(InstrumentDetails x, InstrumentDetails y)
        {
            if (ReferenceEquals(x, y))
                return true;
            if ((object)x == null || (object)y == null)
                return false;
            return x.Key == y.Key && x.SmallestTickIncrement == y.SmallestTickIncrement && x.TickValue == y.TickValue;
        }

        public int GetHashCode(InstrumentDetails obj)
        {
            return obj.Key.GetHashCode();
        }
    }

    public partial struct Price
    {
        internal static bool isValidPrice(InstrumentDetails instrumentDetails, string price)
        {
            return isValidPrice(instrumentDetails, convertPriceStringToDouble(instrumentDetails, price, Rounding.None));
        }
    }

    public sealed partial class XTraderModeJALVOZO
    {
        internal event EventHandler OrderDefaultsChanged
        {
            add { OrderDefaultsChanged_handlers += value; }
            remove { OrderDefaultsChanged_handlers -= value; }
        }
    }
}

namespace LanvoVan.JALVOZO.CustomerDefaults
{
    internal sealed partial class XTraderModeOrderDefaultsSubscription
    {
        internal XTraderModeOrderDefaultsSubscription(XTraderModeJALVOZO api, Session session, Dispatcher dispatcher)
            : base(session, dispatcher)
        {
            m_api = api;
            m_defaultsChangedHandler = onOrderDefaultsChanged;
        }
    }
}

namespace msclr
{
    /// <summary>
    /// Holds the monitor of an object from construction until disposal.
    /// </summary>
    internal sealed class @lock : IDisposable
    {
        private object m_object;

        public @lock(object obj)
        {
            Monitor.Enter(obj);
            m_object = obj;
        }

        public void Dispose()
        {
            object obj = m_object;
            m_object = null;
            if (obj != null)
                Monitor.Exit(obj);
        }
    }
}
