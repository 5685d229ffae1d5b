/*
 * Wraps native order records as managed orders. The Order constructor takes the record into a
 * NativeOrderHandle2 and copies three things: the site order key, the feed connection key and an
 * instrument-details wrapper. Every other property reads the core's order each time, so it shows
 * the record's current contents. The copied site order key alone decides equality, hashing and the
 * core log form. OrderFactory builds orders from an existing record, or has the core create a
 * record from a core order, with or without connection info.
 */
using System;

namespace LanvoVan
{
    unsafe internal partial class NativeOrderHandle2
    {
        /// <summary>
        /// Takes ownership of the record; Dispose releases it.
        /// </summary>
        public NativeOrderHandle2(boost.OrderRecord* ptr)
        {
            m_pNativeSmart = ptr;
        }
    }
}

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// The values of an order come from the core's order, read on every access.
    /// </summary>
    public unsafe partial class Order
    {
        internal Order(Session session, boost.OrderRecord* record, TradeState tradeState)
        {
            m_Session = session;
            m_nativeOrder = new NativeOrderHandle2(record);
            m_tradeState = tradeState;
            norreza.Order* order = ConstCoreOrder;
            m_InstrumentDetails = new OrderInstrumentDetails(this);
            // The key is copied once here; later changes to the native key do not reach
            // m_siteOrderKey.
            m_siteOrderKey = ToManagedString(order->site_order_key);
            // The feed connection key is built from the order's gateway id on the order feed.
            m_FeedConnectionKey = new InternalFeedConnectionKey(order->gateway_id, GatewayFeed.Order).FeedConnectionKey;
        }

        private static string ToManagedString(sbyte* value)
        {
            // A null native string becomes an empty string, so the string properties never return
            // null.
            return value != null ? new string(value) : string.Empty;
        }

        public string AccountName => ToManagedString(ConstCoreOrder->account);

        /// <summary>
        /// Enum properties cast the native int directly with no range check, so an unknown native
        /// value yields an unnamed enum value.
        /// </summary>
        public OrderAction Action => (OrderAction)ConstCoreOrder->order_action;

        public BuySell BuySell => (BuySell)ConstCoreOrder->buy_sell;

        internal OrderCategory Category => (OrderCategory)ConstCoreOrder->category;

        public bool InCancelReplace => ConstCoreOrder->in_cancel_replace;

        public bool IsChild => ConstCoreOrder->is_child;

        public bool IsPositionReserveOrder => ConstCoreOrder->is_position_reserve;

        /// <summary>
        /// Pairs the raw native count with the order's instrument details; WorkingQuantity does the
        /// same.
        /// </summary>
        public Quantity OrderQuantity => new Quantity(InstrumentDetails, ConstCoreOrder->order_qty);

        public Quantity WorkingQuantity => new Quantity(InstrumentDetails, ConstCoreOrder->working_qty);

        public string SyntheticOrderKey => ToManagedString(ConstCoreOrder->synthetic_order_key);

        internal GatewayKey TargetGatewayKey => new GatewayKey(ConstCoreOrder->target_gateway_id);

        private int canceledQuantity() => ConstCoreOrder->canceled_qty;

        private int pendingQuantity() => ConstCoreOrder->pending_qty;

        private int calcHashCode()
        {
            // Uses the same key as Equals, so equal orders hash alike.
            return m_siteOrderKey.GetHashCode();
        }

        /// <summary>
        /// Orders are equal when they stand for the same order at the site.
        /// </summary>
        public bool Equals(Order other)
        {
            // The cast to object makes this a reference null check that bypasses any == overload
            // on Order.
            if ((object)other == null)
                return false;
            return m_siteOrderKey == other.m_siteOrderKey;
        }

        /// <summary>
        /// The order in the form the core writes to its log.
        /// </summary>
        internal string ToStringInCoreLogFormat()
        {
            // The quantity is printed as the raw native int, not as a formatted Quantity.
            return string.Format("Order[sok={0} {1} {2} qty={3}]", m_siteOrderKey, Action, BuySell, ConstCoreOrder->order_qty);
        }
    }

    internal static partial class OrderFactory
    {
        public static unsafe Order CreateOrder(Session session, boost.OrderRecord* nativeOrder, TradeState tradeState)
        {
            return new Order(session, nativeOrder, tradeState);
        }

        public static unsafe Order CreateOrder(Session session, norreza.Order* order, TradeState tradeState)
        {
            // The core builds a new record from the order, and the new Order then owns that
            // record.
            return new Order(session, NativeModule.CreateOrderRecord(order), tradeState);
        }

        public static unsafe Order CreateOrder(Session session, norreza.Order* order, TradeState tradeState, NativeContracts.IConnectionInfo* connectionInfo)
        {
            // Same as above, but the core also receives the connection info when it builds the
            // record.
            return new Order(session, NativeModule.CreateOrderRecord(order, connectionInfo), tradeState);
        }
    }
}
