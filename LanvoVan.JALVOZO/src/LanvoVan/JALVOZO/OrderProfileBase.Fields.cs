/*
 * Builds editable order profiles whose fields live in a native order handle; properties read and
 * write the core's order in place. A profile is made in one of three ways: new, with setParameters
 * applying feed, instrument and customer; as a copy of another profile; or from an existing Order.
 * In the last two cases the core copies the native order, and startNewOrderIdentity decides
 * whether the copy keeps its identity. Price and quantity setters check the value and store only
 * its int form.
 */
using System;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// The values of an order profile live in its native order; each property reads or writes
    /// the core's order through the same facade as the other profile values.
    /// </summary>
    public unsafe partial class OrderProfileBase
    {
        /// <summary>
        /// A new order for the instrument on the order feed, with the session's defaults.
        /// </summary>
        internal OrderProfileBase(OrderFeed orderFeed, Instrument instrument, string customerName)
        {
            // The handle and routing status are made first, so the native order exists before
            // setParameters runs.
            m_order = new NativeOrderHandle(NativeModule.CreateOrderHandle());
            m_RoutingStatus = new OrderRoutingStatus();
            setParameters(orderFeed, instrument, customerName);
        }

        /// <summary>
        /// A copy of another profile; a new order identity makes it a new order.
        /// </summary>
        internal OrderProfileBase(OrderProfileBase order, bool startNewOrderIdentity)
        {
            // Session, feed key and both defaults entries are shared with the source by reference,
            // not copied.
            m_Session = order.m_Session;
            m_FeedConnectionKey = order.m_FeedConnectionKey;
            m_cutomerDefaultEntry = order.m_cutomerDefaultEntry;
            m_orderDefaultsEntry = order.m_orderDefaultsEntry;
            // True only when the source was existing and its identity is kept; with a new identity
            // this is always false.
            m_ExistingOrder = order.m_ExistingOrder && !startNewOrderIdentity;
            // The core copies the source's native order, and the new handle owns that copy.
            m_order = new NativeOrderHandle(NativeModule.CopyOrderHandle((void*)order.getNativeOrderRef(), startNewOrderIdentity));
            m_RoutingStatus = new OrderRoutingStatus();
            // Made after m_order because its constructor takes the address of this profile's core
            // order series_id.
            m_instrumentDetails = new OrderProfileInstrumentDetails(this);
        }

        /// <summary>
        /// A profile of an order the session already holds, to change or delete it.
        /// </summary>
        internal OrderProfileBase(Session session, Order order, bool startNewOrderIdentity)
        {
            // Unlike the copy constructor, this one carries over no customer or order defaults
            // entries.
            m_Session = session;
            m_FeedConnectionKey = order.FeedConnectionKey;
            // Existing unless a new identity is asked for, since the profile then stands for the
            // held order itself.
            m_ExistingOrder = !startNewOrderIdentity;
            m_order = new NativeOrderHandle(NativeModule.CopyOrderHandle((void*)order.getNativeOrderRef(), startNewOrderIdentity));
            m_RoutingStatus = new OrderRoutingStatus();
            m_instrumentDetails = new OrderProfileInstrumentDetails(this);
        }

        private void SetInstrumentDetails(OrderFeed orderFeed, Instrument instrument)
        {
            // Writes the instrument's native series id and the feed's gateway id into the native
            // order in one call.
            NativeModule.SetOrderSeries(getNativeOrderRef(), instrument.InstrumentDetails.GetNativeSeriesID(), orderFeed.ConnectionKey.GatewayKey.m_id);
        }

        private static string ToManagedString(sbyte* value)
        {
            return value != null ? new string(value) : string.Empty;
        }

        public string SiteOrderKey => ToManagedString(CoreOrder->site_order_key);

        public OrderAction Action
        {
            get { return (OrderAction)CoreOrder->order_action; }
            // The setters store the enum's int value with no range check.
            set { CoreOrder->order_action = (int)value; }
        }

        public BuySell BuySell
        {
            get { return (BuySell)CoreOrder->buy_sell; }
            set { CoreOrder->buy_sell = (int)value; }
        }

        public string AccountName
        {
            get { return ToManagedString(CoreOrder->account); }
            set { SetAccountName(value); }
        }

        public Quantity OrderQuantity
        {
            get { return new Quantity(InstrumentDetails, CoreOrder->order_qty); }
            set
            {
                // The value is checked before the write, and only its int form is stored;
                // LimitPrice and StopPrice follow the same order with verifyPrice.
                verifyQuantity(value);
                CoreOrder->order_qty = value.ToInt();
            }
        }

        /// <summary>
        /// The quantity a new order works; the same value as OrderQuantity until the order is sent.
        /// </summary>
        internal Quantity QuantityToWork
        {
            // A plain alias, so setting it also goes through verifyQuantity.
            get { return OrderQuantity; }
            set { OrderQuantity = value; }
        }

        public Price LimitPrice
        {
            get { return new Price(InstrumentDetails, CoreOrder->limit_price); }
            set
            {
                verifyPrice(value);
                CoreOrder->limit_price = value.ToInt();
            }
        }

        public Price StopPrice
        {
            get { return new Price(InstrumentDetails, CoreOrder->stop_price); }
            set
            {
                verifyPrice(value);
                CoreOrder->stop_price = value.ToInt();
            }
        }

        internal string MonitoringUserName
        {
            get { return ToManagedString(CoreOrder->monitoring_user_name); }
            // Written through the core rather than by assigning the field, unlike the enum and
            // number setters.
            set { NativeModule.SetOrderMonitoringUserName(getNativeOrderRef(), value); }
        }

        internal bool IsAutospreaderSyntheticOrder => this is Autospreader.AutospreaderSyntheticOrderProfile;

        internal void SetCustomerDefaults(CustomerDefaults.CustomerDefaultEntry customerDefaults)
        {
            // The entry is stored even when null. The account name changes only when the entry has
            // a non-empty one, so a null entry keeps the current account.
            m_cutomerDefaultEntry = customerDefaults;
            if (customerDefaults != null && !string.IsNullOrEmpty(customerDefaults.AccountName))
                SetAccountName(customerDefaults.AccountName);
        }

        internal byte[] SerializeOrderProfile()
        {
            return Internal.OrderSerializationHelpers.serialize(CoreOrder);
        }

        internal OrderRejectedEventArgs createOrderRejectedEventArgs()
        {
            // The first argument is null; the rejection text is the routing status message.
            return new OrderRejectedEventArgs(null, RoutingStatus.Message);
        }
    }

    public partial class OrderProfile
    {
        /// <summary>
        /// A new order for the instrument on the order feed.
        /// </summary>
        public OrderProfile(OrderFeed orderFeed, Instrument instrument)
            : this(orderFeed, instrument, null)
        {
        }

        /// <summary>
        /// The two-argument constructor reaches this one with a null customer name.
        /// </summary>
        public OrderProfile(OrderFeed orderFeed, Instrument instrument, string customerName)
            : base(orderFeed, instrument, customerName)
        {
        }

        internal OrderProfile(OrderProfileBase order, bool startNewOrderIdentity)
            : base(order, startNewOrderIdentity)
        {
        }

        internal OrderProfile(Session session, Order order, bool startNewOrderIdentity)
            : base(session, order, startNewOrderIdentity)
        {
        }
    }

    public abstract partial class SyntheticOrderProfile
    {
        internal SyntheticOrderProfile(OrderFeed orderFeed, Instrument instrument, string customerName)
            : base(orderFeed, instrument, customerName)
        {
        }
    }

    internal partial class FillInstrumentDetails
    {
        internal unsafe FillInstrumentDetails(Fill fill)
            : base(fill.SeriesID)
        {
            m_Fill = fill;
        }
    }

    internal partial class OrderInstrumentDetails
    {
        internal unsafe OrderInstrumentDetails(Order order)
            : base(&order.ConstCoreOrder->series_id)
        {
            // The base receives the address of the order's series_id in the native record, not a
            // copy of it.
            m_Order = order;
        }
    }

    internal partial class OrderProfileInstrumentDetails
    {
        internal unsafe OrderProfileInstrumentDetails(OrderProfileBase orderProfile)
            : base(&orderProfile.CoreOrder->series_id)
        {
            m_OrderProfile = orderProfile;
        }
    }
}

namespace LanvoVan
{
    internal partial class NativeOrderHandle
    {
        /// <summary>
        /// Takes ownership of the handle; Dispose releases it.
        /// </summary>
        public unsafe NativeOrderHandle(boost.BklHandle* ptr)
        {
            // The handle owns the pointer from here on.
            this.m_ptr = ptr;
        }
    }
}
