/*
 * Holds the managed side of an order profile that owns a native order through a NativeOrderHandle.
 * setParameters binds the profile to an order feed's session and connection and builds its
 * instrument details. When a customer name is given, it then asks the session to load customer
 * defaults first and order defaults second. Native reads go through the handle alongside
 * GC.KeepAlive calls on the profile. Dispose releases the handle, and the finalizer path does not.
 * SyntheticOrderProfile is an abstract base that only forwards constructors.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;

using LanvoVan.JALVOZO.CustomerDefaults;
using LanvoVan.JALVOZO.Internal;
using ttapicpp;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// This class represents a default order or a special order type within an OrderProfile hierarchy.
    /// All OrderProfileBase objects have an Order object associated with them.
    /// </summary>
    public partial class OrderProfileBase : IInstrumentDetailsProvider, IDisposable
    {
        /// <summary>
        /// Customer default entry loaded for this profile; while it is null, HasCustomerDefaultOBO
        /// reports false.
        /// </summary>
        internal CustomerDefaults.CustomerDefaultEntry m_cutomerDefaultEntry;
        internal CustomerDefaults.OrderDefaultEntry m_orderDefaultsEntry;
        internal string m_InstrumentBlockId = String.Empty;
        internal GatewayLoginInfo m_gatewayLoginInfo = null;
        /// <summary>
        /// True when the profile was built from an existing order; the autospreader profile uses it
        /// to refuse queue holder orders.
        /// </summary>
        protected Boolean m_ExistingOrder;
        private SharedLegList m_sharedLegList = null;
        #region Private data
        private IExtendedData m_userData;

        /// <summary>
        /// Owns the native order. The field is readonly, so the same handle serves the profile
        /// until Dispose releases it.
        /// </summary>
        private readonly NativeOrderHandle m_order;
        private InstrumentDetails m_instrumentDetails;
        private OrderRoutingStatus m_RoutingStatus;
        private enum InitializationOptions
        {
            NewOrder = 0,
            NewOrderFromExistingOrder = 1,
            CopyOrder = 2
        }
        private Boolean m_IsManagement = false;
        #endregion


        #region construction
        /// <summary>
        /// Copies this profile with true as the new-order-identity argument; derived types override
        /// this so that the copy keeps their type.
        /// </summary>
        public virtual OrderProfileBase CreateNewOrderProfile()
        {
            OrderProfileBase loopOrder = new OrderProfileBase(this, true);
            return loopOrder;
        }

        private Session m_Session;
        private FeedConnectionKey m_FeedConnectionKey;

        /// <summary>
        /// Session and connection key are taken before the instrument details are built. Without a
        /// customer name, no defaults are loaded. With one, customer defaults load before order
        /// defaults, and m_Session is re-read into a local before each call, which is skipped while
        /// it is null.
        /// </summary>
        internal void setParameters(OrderFeed orderFeed, Instrument instrument, string customerName)
        {
            this.m_Session = orderFeed.Session;
            this.m_FeedConnectionKey = orderFeed.ConnectionKey;

            SetInstrumentDetails(orderFeed, instrument);
            m_instrumentDetails = new OrderProfileInstrumentDetails(this);

            if (customerName != null)
            {
                BrokerKey brokerKey = orderFeed.ConnectionKey.BrokerKey;
                int gmId = orderFeed.GmId;
                Session tmpSession = m_Session;
                if (tmpSession != null)
                {
                    tmpSession.LoadCustomerDefaults(this, customerName, brokerKey, gmId);
                }
                tmpSession = m_Session;
                if (tmpSession != null)
                {
                    tmpSession.LoadOrderDefaults(this);
                }
            }
        }

        /// <summary>
        /// Does nothing while m_Session is null.
        /// </summary>
        internal void LoadCustomerDefaults(string customer, BrokerKey brokerKey, int gmId)
        {
            Session tmpSession = m_Session;
            if (tmpSession != null)
            {
                tmpSession.LoadCustomerDefaults(this, customer, brokerKey, gmId);
            }
        }

        internal virtual Boolean HasCustomerDefaultOBO()
        {
            // The local copy keeps the null test and the HasOBO read on the same entry even if the
            // field is reassigned in between.
            CustomerDefaultEntry tmp = m_cutomerDefaultEntry;
            return (tmp != null) ? tmp.HasOBO : false;
        }

        internal void LoadOrderDefaults()
        {
            Session tmpSession = m_Session;
            if (tmpSession != null)
            {
                tmpSession.LoadOrderDefaults(this);
            }
        }

        /// <summary>
        /// The entry is stored first. The work quantity is then set only when the default quantity
        /// is enabled, and it is capped only when the max quantity is also enabled. A default of 10
        /// with a max of 5 gives 5, with a max of 20 gives 10, and with the max disabled gives 10.
        /// The virtual hook runs last in every case, so overrides see the stored entry and the
        /// adjusted quantity. A null entry throws after the field has been set to null.
        /// </summary>
        internal void SetOrderDefaults(OrderDefaultEntry orderDefaults)
        {
            m_orderDefaultsEntry = orderDefaults;
            if (orderDefaults.UseDefaultQuantity)
            {
                QuantityToWork = Quantity.FromInt(this, orderDefaults.DefaultQuantity);
                if (orderDefaults.UseMaxQuantity)
                {
                    if (orderDefaults.DefaultQuantity > orderDefaults.MaxQuantity)
                    {
                        this.QuantityToWork = Quantity.FromInt(this, orderDefaults.MaxQuantity);
                    }
                }
            }
            this.setOrderDefaults(orderDefaults);
        }

        /// <summary>
        /// Empty hook that derived profiles override to apply their own order defaults.
        /// </summary>
        internal virtual void setOrderDefaults(OrderDefaultEntry orderDefaults)
        {
        }

        /// <summary>
        /// Empty by default; derived profiles that hold an account override it.
        /// </summary>
        internal virtual void SetAccountName(string value)
        {
        }

        internal CustomerDefaults.CustomerDefaultEntry CustomerDefault
        {
            get
            {
                return m_cutomerDefaultEntry;
            }
            set
            {
                m_cutomerDefaultEntry = value;
            }
        }

        internal string InstrumentBlockId
        {
            get
            {
                return m_InstrumentBlockId;
            }

            set
            {
                m_InstrumentBlockId = value;
            }
        }

        internal GatewayLoginInfo GatewayLogin
        {
            get
            {
                return m_gatewayLoginInfo;
            }
            set
            {
                m_gatewayLoginInfo = value;
            }
        }
        #endregion
        #region properties
        public InstrumentDetails InstrumentDetails
        {
            get
            {
                return m_instrumentDetails;
            }
        }

        public OrderRoutingStatus RoutingStatus
        {
            get
            {
                return m_RoutingStatus;
            }
        }

        public FeedConnectionKey FeedConnectionKey
        {
            get { return m_FeedConnectionKey; }
        }

        /// <summary>
        /// Dereferences InstrumentDetails, so it throws NullReferenceException while those details
        /// are unset.
        /// </summary>
        public InstrumentKey InstrumentKey
        {
            get { return InstrumentDetails.Key; }
        }

        public Session Session
        {
            get { return m_Session; }
        }

        public Boolean IsOnHold
        {
            get
            {
                unsafe
                {
                    Boolean returnVal = NativeModule.BasicOrder_GetIsOnHold(getNativeOrderRef());
                    // Keeps this profile reachable until the native read has returned, so it
                    // cannot be collected mid-call.
                    GC.KeepAlive(this);
                    return returnVal;
                }
            }
        }

        /// <summary>
        /// Shorthand for the two-argument overload with false as the flag.
        /// </summary>
        internal Quantity CalculateChangeQuantity(Quantity quantity)
        {
            return CalculateChangeQuantity(quantity, false);
        }

        /// <summary>
        /// Fills the caller's list with the agile ids of the native core order. Each typed getter
        /// below reads one id and returns the helper's Boolean result, with the value in the out
        /// parameter.
        /// </summary>
        internal void GetOTC_AgileIdList(List<System.Int32> otcAgileIds)
        {
            unsafe
            {
                GC.KeepAlive(this);
                OrderAgileHelper.GetOTC_AgileIdList(m_order.GetRef()->Native(false), otcAgileIds);
            }
        }

        internal Boolean GetOTC_AgileChar(Int16 agileId, out Char value)
        {
            unsafe
            {
                GC.KeepAlive(this);
                return OrderAgileHelper.GetOTC_AgileChar(m_order.GetRef()->Native(false), agileId, out value);
            }
        }

        internal Boolean GetOTC_AgileInt16(Int16 agileId, out Int16 value)
        {
            unsafe
            {
                GC.KeepAlive(this);
                return OrderAgileHelper.GetOTC_AgileInt16(m_order.GetRef()->Native(false), agileId, out value);
            }
        }

        internal Boolean GetOTC_AgileInt32(Int16 agileId, out Int32 value)
        {
            unsafe
            {
                GC.KeepAlive(this);
                return OrderAgileHelper.GetOTC_AgileInt32(m_order.GetRef()->Native(false), agileId, out value);
            }
        }

        internal Boolean GetOTC_AgileInt64(Int16 agileId, out Int64 value)
        {
            unsafe
            {
                GC.KeepAlive(this);
                return OrderAgileHelper.GetOTC_AgileInt64(m_order.GetRef()->Native(false), agileId, out value);
            }
        }

        internal Boolean GetOTC_AgileDouble(Int16 agileId, out Double value)
        {
            unsafe
            {
                GC.KeepAlive(this);
                return OrderAgileHelper.GetOTC_AgileDouble(m_order.GetRef()->Native(false), agileId, out value);
            }
        }

        internal Boolean GetOTC_AgileString(Int16 agileId, out String value)
        {
            unsafe
            {
                GC.KeepAlive(this);
                return OrderAgileHelper.GetOTC_AgileString(m_order.GetRef()->Native(false), agileId, out value);
            }
        }

        internal Boolean IsManagement
        {
            get
            {
                return m_IsManagement;
            }

            set
            {
                m_IsManagement = value;
            }
        }

        /// <summary>
        /// Returns the handle's raw pointer, which stays tied to m_order; callers in this class
        /// pair its use with GC.KeepAlive(this).
        /// </summary>
        internal unsafe ofh_ns.BasicOrder* getNativeOrderRef()
        {
            return m_order.GetRef();
        }

        /// <summary>
        /// Default is true; derived profiles may override it.
        /// </summary>
        internal virtual Boolean IsExchangeContract
        {
            get
            {
                return true;
            }
        }

        internal unsafe norreza.Order* CoreOrder
        {
            get { GC.KeepAlive(this); return m_order.GetRef()->Native(false); }
        }

        /// <summary>
        /// Identical to CoreOrder except that Native is called with true.
        /// </summary>
        internal unsafe norreza.Order* CoreOrderAndPushAgile
        {
            get { GC.KeepAlive(this); return m_order.GetRef()->Native(true); }
        }

        internal SharedLegList SharedLegList { get { return m_sharedLegList; } set { m_sharedLegList = value; } }

        internal Boolean IsExistingOrder
        {
            get { return m_ExistingOrder; }
        }
        #endregion

        /// <summary>
        /// The check is skipped when the quantity has no instrument details or this profile is an
        /// autospreader. Otherwise, a quantity from another instrument throws ArgumentException.
        /// verifyPrice applies the same rule to prices.
        /// </summary>
        private void verifyQuantity(Quantity quantity)
        {
            if ((quantity.InstrumentDetails != null) && (!InstrumentDetails.Key.IsAutospreader))
            {
                if (quantity.InstrumentDetails.Key != this.InstrumentDetails.Key)
                {
                    throw new ArgumentException("Quantity's InstrumentDetails mismatched.");
                }
            }
        }

        private void verifyPrice(Price price)
        {
            if ((price.InstrumentDetails != null) && (!InstrumentDetails.Key.IsAutospreader))
            {
                if (price.InstrumentDetails.Key != this.InstrumentDetails.Key)
                {
                    throw new ArgumentException("Price's InstrumentDetails mismatched.");
                }
            }
        }

        #region IDisposable members
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(Boolean disposing)
        {
            // Only the disposing path releases the native order handle; the finalizer path leaves
            // it alone.
            if (disposing)
            {
                m_order.Dispose();
                // free managed resources
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }

    /// <summary>
    /// This class represents a default order or a special order type within an OrderProfile hierarchy.
    /// All OrderProfileBase objects have an Order object associated with them.
    /// </summary>
    public abstract partial class SyntheticOrderProfile : OrderProfileBase
    {
        /// <summary>
        /// Both constructors pass their arguments to OrderProfileBase unchanged, including the
        /// new-order-identity flag.
        /// </summary>
        internal SyntheticOrderProfile(OrderProfileBase order, bool startNewOrderIdentity)
            : base(order, startNewOrderIdentity)
        {
        }

        internal SyntheticOrderProfile(Session session, Order order, bool startNewOrderIdentity)
            : base(session, order, startNewOrderIdentity)
        {
        }
    }
}
