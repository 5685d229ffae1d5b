namespace LanvoVan.JALVOZO
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;
    using Native = LanvoVan.JALVOZO.NativeDelegates;
    using LanvoVan.Logging;
    using EnumCheck = Utils.CheckEnum;
    using System.Security;
    using System.Runtime.ExceptionServices;
    
    /// <summary>
    /// Represents the ancestor information associated with an order.
    /// </summary>
    public class Ancestor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Ancestor"/> class.
        /// </summary>
        /// <param name="siteOrderKey">Identifies an order.</param>
        /// <param name="orderType">The type of the <see cref="Order"/>.</param>
        internal Ancestor(
            string siteOrderKey,
            Type orderType)
        {
            // Both arguments are stored as given, with no null check. The shown code assigns these
            // fields only here.
            m_orderType = orderType;
            m_siteOrderKey = siteOrderKey;
        }

        /// <summary>
        /// Gets the key that identifies the ancestor.
        /// </summary>
        /// <value>The site order key.</value>
        public string SiteOrderKey
        {
            get { return m_siteOrderKey; }
        }

        /// <summary>
        /// Gets the type of the order.
        /// </summary>
        /// <value>The type of the order.</value>
        public Type OrderType
        {
            get { return m_orderType; }
        }

        #region Private members
        private Type m_orderType;
        private String m_siteOrderKey;
        #endregion
    }

}
namespace LanvoVan
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using boost;
    using OrderFeedHandling;
    using LanvoVan.JALVOZO;

    unsafe internal partial class NativeOrderHandle2 : IDisposable
    {
        private boost.OrderRecord* m_pNativeSmart;

        [HandleProcessCorruptedStateExceptionsAttribute()]
        protected virtual void Dispose ([MarshalAsAttribute(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // The pointer is copied to a local so the null test and both native calls work on
                // the same value.
                boost.OrderRecord* nativeSmart = m_pNativeSmart;
                if (nativeSmart != null)
                {
                    // DestroyOrderRecord runs before delete, while the record is still valid. If the two calls
                    // were swapped, DestroyOrderRecord would receive freed memory.
                    boost_ns.DestroyOrderRecord(nativeSmart);
                    boost_ns.delete((void*)nativeSmart);
                }
                // Clearing the field makes a second Dispose a no-op. It also makes GetRef and
                // throwIfDisposed throw ObjectDisposedException instead of reading freed memory.
                m_pNativeSmart = ((boost.OrderRecord*)0);
            }
            else
            {
                // On the non-disposing path the record is neither released nor cleared; only FinalizeNative
                // runs.
                FinalizeNative();
            }
        }

        public void Dispose ()
        {
            Dispose(true);
            // SuppressFinalize follows the release so that a finalizer does not run again for an
            // object already cleaned up.
            System.GC.SuppressFinalize(this);
        }

        public OrderFeedHandling.BasicOrder* GetRef ()
        {
            boost.OrderRecord* nativeSmart;
            // Dispose sets m_pNativeSmart to null, so a null here means the handle has been
            // disposed. The exception is raised with an empty object name.
            if ((nativeSmart = m_pNativeSmart) == null)
                throw new System.ObjectDisposedException(System.String.Empty);
            // The native record's first field holds a pointer to the BasicOrder, so the record
            // address is read as a BasicOrder** and dereferenced once. The returned pointer is
            // only valid while the record is alive. Once Dispose has freed the record, this method
            // throws instead of returning it.
            return *(OrderFeedHandling.BasicOrder**)nativeSmart;
        }

        private void throwIfDisposed ()
        {
            if (m_pNativeSmart == null)
                throw new System.ObjectDisposedException(System.String.Empty);
        }
    }
}
namespace LanvoVan.JALVOZO
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Native = LanvoVan.JALVOZO.NativeDelegates;
    using LanvoVan.Logging;
    using Patterns;
    using System.Runtime.InteropServices;
    using EnumCheck = Utils.CheckEnum;
    using norreza;
    using System.Security;
    using System.Runtime.ExceptionServices;

    /// <summary>
    /// Represents an order.
    /// </summary>
    public unsafe partial class Order : IInstrumentDetailsProvider, IEquatable<Order>, IDisposable
    {
        /// <summary>
        /// This property is reserved for EXCLUSIVE use by the API and should not be used.
        /// </summary>
        internal IExtendedData m_userData;

        /// <summary>
        /// This property is reserved for EXCLUSIVE use by the API and should not be used.
        /// </summary>
        internal IExtendedData m_TTInternalData;

        private InstrumentDetails m_InstrumentDetails;

        /// <returns>The hash code for this <see cref="Order"/>.</returns>
        public override int GetHashCode()
        {
            // Equal orders must yield equal hash codes, so calcHashCode has to stay consistent
            // with Equals(Order).
            int retVal = calcHashCode();
            // KeepAlive keeps this object reachable until the native read has returned. Without
            // it, the object may be treated as unreachable after its last field access, while
            // native data is still in use.
            GC.KeepAlive(this);
            return retVal;
        }

        /// <summary>
        /// Determines whether the specified <see cref="Object"/> 
        /// is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="Object"/> to compare with this instance.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="Object"/> is equal to this
        /// instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object other)
        {
            // An as-cast yields null for null and for any non-Order, so both cases return false.
            Order otherOrder = other as Order;
            if (otherOrder != null)
            {
                return Equals(otherOrder);
            }
            return false;
        }

        /// <summary>
        /// Compare 2 orders for equality.
        /// </summary>
        /// <param name="lhs">left hand side of the equality operator.</param>
        /// <param name="rhs">right hand side of the equality operator.</param>
        /// <returns>
        /// <c>true</c> if they are equal, <c>false</c> otherwise.
        /// </returns>
        public static bool operator ==(Order lhs, Order rhs)
        {
            // Both operands are cast to object so these null tests use reference comparison rather
            // than recursing into this operator.
            if ((object)lhs != null)
            {
                // When only rhs is null, the answer comes from lhs.Equals(null). For Order that
                // goes through Equals(object) handling of a null argument.
                return lhs.Equals(rhs);
            }
            else if ((object)rhs != null)
            {
                return rhs.Equals(lhs);
            }

            return true; // lhs and rhs are both null
        }

        /// <summary>
        /// Compare 2 orders for inequality.
        /// </summary>
        /// <param name="lhs">left hand side of the inequality operator.</param>
        /// <param name="rhs">right hand side of the inequality operator.</param>
        /// <returns>
        /// <c>true</c> if they are not equal, <c>false</c> otherwise.
        /// </returns>
        public static bool operator !=(Order lhs, Order rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Gets the <see cref="InstrumentDetails"/> instance associated with this <see cref="Order"/>.
        /// </summary>
        /// <value>The <see cref="InstrumentDetails"/> instance for this order.</value>
        public virtual InstrumentDetails InstrumentDetails
        {
            get { return m_InstrumentDetails; }
        }

        /// <summary>
        /// Creates an <see cref="OrderProfileBase"/> based on the details of this <see cref="Order"/>.
        /// </summary>
        /// <param name="session">The <see cref="Session"/> to associate with the <see cref="OrderProfileBase"/>.</param>
        /// <returns>An <see cref="OrderProfileBase"/> based on the properties of this <see cref="Order"/> and the specified <see cref="Session"/>.</returns>
        public OrderProfileBase GetOrderProfile(Session session)
        {
            // This differs from CreateNewOrderProfile only in the false passed to
            // CreateOrderProfile.
            return CreateOrderProfile(session, false);
        }

        /// <summary>
        /// Creates an <see cref="OrderProfileBase"/> based on the details of this <see cref="Order"/>.
        /// </summary>
        /// <returns>An <see cref="OrderProfileBase"/> based on the properties of this <see cref="Order"/>.</returns>
        public OrderProfileBase GetOrderProfile()
        {
            // Uses the session stored on this order, giving the same result as
            // GetOrderProfile(Session).
            Session session = m_Session;
            return CreateOrderProfile(session, false);
        }

        /// <summary>
        /// Creates a new <see cref="OrderProfileBase"/> based on the properties of this <see cref="Order"/>.
        /// </summary>
        /// <param name="session">The <see cref="Session"/> to associate with the <see cref="OrderProfileBase"/>.</param>
        /// <returns>A new <see cref="OrderProfileBase"/> based on the properties of this <see cref="Order"/> and the specified <see cref="Session"/>.</returns>
        public OrderProfileBase CreateNewOrderProfile(Session session)
        {
            return CreateOrderProfile(session, true);
        }

        /// <summary>
        /// Returns the <see cref="FeedConnectionKey"/> of the feed that sent this order.
        /// </summary>
        /// <value>The <see cref="FeedConnectionKey"/> of the feed that sent this order.</value>
        public FeedConnectionKey FeedConnectionKey
        {
            get
            {
                return m_FeedConnectionKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="InstrumentKey"/>.
        /// </summary>
        /// <remarks>
        /// This property is the same as <see cref="InstrumentDetails.Key">InstrumentDetails.Key</see>
        /// and is here for convenience.
        /// </remarks>
        /// <value>The instrument key.</value>
        public InstrumentKey InstrumentKey
        {
            get
            {
                return InstrumentDetails.Key;
            }
        }

        /// <summary>
        /// Gets the <see cref="Session"/> object associated with this <see cref="Order"/>.
        /// </summary>
        /// <value>The <see cref="Session"/> instance associated with this order.</value>
        public Session Session
        {
            get { return m_Session; }
        }

        /// <summary>
        /// Indicates if the order is on hold or not.
        /// </summary>
        /// <remarks>
        /// @htmlonly
        /// <table class="Tag">
        /// <tr><td><table cellpadding=2><tr bgcolor=LightSteelBlue><td><b>Tag</b></td></tr><tr bgcolor="White"><td>Flags</td></tr></table></td></tr>
        /// </table>
        /// @endhtmlonly
        /// </remarks>
        /// <value><c>true</c> if the order is on hold, <c>false</c> otherwise.</value>
        public bool IsOnHold
        {
            get
            {
                // The flag is read from native data on every access. Once the order is disposed,
                // GetRef throws ObjectDisposedException.
                var retVal = boost_ns.IsOrderOnHold(getNativeOrderRef());
                GC.KeepAlive(this);
                return retVal;
            }
        }

        /// <summary>
        /// Gets the quantity of an order that has been canceled.
        /// </summary>
        /// <value>The <see cref="Quantity"/> that was canceled.</value>
        public Quantity CanceledQuantity
        {
            get
            {
                // canceledQuantity is read fresh on each access and wrapped with this order's
                // InstrumentDetails.
                var retVal = new Quantity(InstrumentDetails, canceledQuantity());
                GC.KeepAlive(this);
                return retVal;
            }
        }

        /// <summary>
        /// Gets the quantity of an order that is pending fill.
        /// </summary>
        /// <value>The <see cref="Quantity"/> that is pending fill.</value>
        /// <remarks>
        /// @htmlonly
        /// <table class="Tag">
        /// <tr><td><table cellpadding=2><tr bgcolor=LightSteelBlue><td><b>Tag</b></td></tr><tr bgcolor="White"><td>26</td></tr></table></td></tr>
        /// </table>
        /// @endhtmlonly
        /// </remarks>
        public Quantity PendingFillQuantity
        {
            get
            {
                // pendingQuantity is read fresh on each access and wrapped with this order's
                // InstrumentDetails.
                var retVal = new Quantity(InstrumentDetails, pendingQuantity());
                GC.KeepAlive(this);
                return retVal;
            }
        }

        /// <summary>
        /// Gets the key that identifies an order at the site.
        /// </summary>
        /// <value>The site order key.</value>
        public string SiteOrderKey
        {
            get
            {
                return m_siteOrderKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="TradeState"/> of this <see cref="Order"/>.
        /// </summary>
        /// <value>The <see cref="TradeState"/> of this <see cref="Order"/>.</value>
        public TradeState TradeState
        {
            get { return m_tradeState; }
        }

        /// <summary>
        /// Retrieves the list agile Id for OTC orders.
        /// </summary>
        /// <param name="otcAgileIds"> an output list containing valid agile Ids for an otc order.
        /// Can be an empty list if no valid keys found for the order.
        /// </param>
        internal void GetOTC_AgileIdList(List<int> otcAgileIds)
        {
            // Each agile accessor reaches the core order through ToCoreOrder with true, the same way as
            // ConstCoreOrder. Results are appended to otcAgileIds, and the list may stay empty
            // when the order has no agile ids. After Dispose, GetRef throws
            // ObjectDisposedException.
            norreza.Order* order = boost_ns.ToCoreOrder(m_nativeOrder.GetRef(), true);
            OrderAgileHelper.GetOTC_AgileIdList(order, otcAgileIds);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Returns whether a char value exists for agileId. The out value is whatever the helper
        /// assigns, so read it only when the result is true. The Int16, Int32, Int64, double and
        /// string variants below follow the same rule.
        /// </summary>
        internal bool GetOTC_AgileChar(short agileId, out char value)
        {
            norreza.Order* order = boost_ns.ToCoreOrder(m_nativeOrder.GetRef(), true);
            bool retVal = OrderAgileHelper.GetOTC_AgileChar(order, agileId, out value);
            GC.KeepAlive(this);
            return retVal;
        }

        internal bool GetOTC_AgileInt16(short agileId, out Int16 value)
        {
            norreza.Order* order = boost_ns.ToCoreOrder(m_nativeOrder.GetRef(), true);
            bool retVal = OrderAgileHelper.GetOTC_AgileInt16(order, agileId, out value);
            GC.KeepAlive(this);
            return retVal;
        }

        internal bool GetOTC_AgileInt32(short agileId, out Int32 value)
        {
            norreza.Order* order = boost_ns.ToCoreOrder(m_nativeOrder.GetRef(), true);
            bool retVal = OrderAgileHelper.GetOTC_AgileInt32(order, agileId, out value);
            GC.KeepAlive(this);
            return retVal;
        }

        internal bool GetOTC_AgileInt64(short agileId, out Int64 value)
        {
            norreza.Order* order = boost_ns.ToCoreOrder(m_nativeOrder.GetRef(), true);
            bool retVal = OrderAgileHelper.GetOTC_AgileInt64(order, agileId, out value);
            GC.KeepAlive(this);
            return retVal;
        }

        internal bool GetOTC_AgileDouble(short agileId, out double value)
        {
            norreza.Order* order = boost_ns.ToCoreOrder(m_nativeOrder.GetRef(), true);
            bool retVal = OrderAgileHelper.GetOTC_AgileDouble(order, agileId, out value);
            GC.KeepAlive(this);
            return retVal;
        }

        internal bool GetOTC_AgileString(short agileId, out String value)
        {
            norreza.Order* order = boost_ns.ToCoreOrder(m_nativeOrder.GetRef(), true);
            bool retVal = OrderAgileHelper.GetOTC_AgileString(order, agileId, out value);
            GC.KeepAlive(this);
            return retVal;
        }

        /// <summary>
        /// Gets a value indicating whether this order is staged.
        /// </summary>
        /// <value>
        /// <c>true</c> if this order is staged; otherwise, <c>false</c>.
        /// </value>
        internal bool IsStagedDescendant
        {
            get
            {
                // Read from native data on every access; this throws ObjectDisposedException after
                // Dispose.
                var retVal = boost_ns.IsOrderStagedDescendant(getNativeOrderRef());
                GC.KeepAlive(this);
                return retVal;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this order has expired.
        /// </summary>
        /// <value>
        /// <c>true</c> if this order has expired; otherwise, <c>false</c>.
        /// </value>
        public bool IsExpired
        {
            get
            {
                var retVal = boost_ns.IsOrderExpired(getNativeOrderRef());
                GC.KeepAlive(this);
                return retVal;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this order is in hold in rejected state.
        /// </summary>
        /// <value>
        /// <c>true</c> if this order has in hold in rejected state; otherwise, <c>false</c>.
        /// </value>
        public bool IsHoldInRejectedOrder
        {
            get
            {
                var retVal = boost_ns.IsOrderHoldInRejected(getNativeOrderRef());
                GC.KeepAlive(this);
                return retVal;
            }
        }

        #region Public Member Functions

        /// <summary>
        /// Deletes this instance.
        /// </summary>
        /// <returns>
        /// <c>True</c> indicates the command has been enqueued successfully.  
        /// <br />
        /// <c>False</c> indicates that the command has not been submitted to be processed.  
        /// </returns>
        /// <remarks>
        /// Each time you call this function the order status will eventually change to either 
        /// <b>PendingDelete and Working</b> or <b>PendingDelete and PartFilled</b>, depending the 
        /// order's history.
        /// </remarks>
        public bool Delete()
        {
            // The profile is built with this order's own session, and the request is sent through
            // that same session.
            OrderProfileBase op = GetOrderProfile(Session);
            op.Action = OrderAction.Delete;

            return m_Session.SendOrder(op);
        }

        /// <summary>
        /// Changes the price of this instance.
        /// </summary>
        /// <param name="price">The new price that replaces the current price.</param>
        /// <returns>
        /// <c>True</c> indicates the command has been enqueued successfully.  
        /// <br />
        /// <c>False</c> indicates that the command has not been submitted to be processed.  
        /// </returns>
        /// <remarks>
        /// <para>
        /// If the order's current status is <b>Working</b>, its status changes to <b>PendingChange and Working</b>.  
        /// </para>
        /// <para>Orders with the following conditions cannot be modified.</para>
        /// <list type="bullet">
        /// <item>Order status = <b>Held</b></item>
        /// <item>No modify prices are allowed based on permissions (Checking the OrderRequestor object for 
        /// <see cref="OrderRequestorBase.GetAllowedModifyPriceDistance(InstrumentKeyBase)"/> will return 0) 
        /// <i>AND</i> the price to change to is different than the limit price.</item>
        /// <item>Price Limits are imposed on changing prices as defined by <see cref="OrderRequestorBase.DisableChangingPriceAndQtyOnSharedRings"/> and
        /// <see cref="OrderRequestorBase.SetChangePriceWithQuantityPriceLimit(PriceLimitTypes, Int32)"/></item>
        /// </list> 
        /// </remarks>
        public bool ModifyPrice(Price price)
        {
            OrderProfileBase op = GetOrderProfile(Session);

            op.Action = OrderAction.Change;
            op.LimitPrice = price;

            return m_Session.SendOrder(op);
        }

        /// <summary>
        /// Changes the quantity of this instance.
        /// </summary>
        /// <param name="newOrderQuantity">The replacement quantity.</param>
        /// <returns>
        /// <c>True</c> indicates the command has been enqueued successfully.  
        /// <br />
        /// <c>False</c> indicates that the command has not been submitted to be processed.  
        /// </returns>
        /// <remarks>
        /// <para>
        /// If the order's current status is <b>Working</b>, its status changes to <b>PendingChange and Working</b>.
        /// </para>
        /// <para>Orders with the following conditions cannot be modified.</para>
        /// <list type="bullet">
        /// <item>Order status = <b>Held or PendingChange and Held</b></item>
        /// <item>If changing the order's quantity from a non-zero quantity to a quantity equal to 
        /// the <see cref="Order.LeavesQuantity"/> which makes the total order quantity (<see cref="Order.OrderQuantity"/>
        /// plus new requested quantity) exceed the <see cref="OrderRequestorBase.MaxOrderQty"/> value,
        /// and if the value of the <see cref="OrderRequestor.EnforceMaxOrderQty"/> is <b>TRUE</b></item>
        /// <item><see cref="OrderRequestorBase.MaxOrderQty"/> is set and <i>MaxOrderQty &lt; (this.LeavesQty
        /// + requested quantity)</i></item>
        /// <item>No changing the quantity is allowed based on permissions or if other <see cref="OrderRequestor"/>
        /// restrictions are in place which prevent the order from being changed.  
        /// <see cref="OrderRequestorBase.AllowChangeQuantity"/> </item>
        /// <item>Price Limits are imposed on changing prices as defined by <see cref="OrderRequestorBase.DisableChangingPriceAndQtyOnSharedRings"/> and
        /// <see cref="OrderRequestorBase.SetChangePriceWithQuantityPriceLimit(PriceLimitTypes, Int32)"/></item>
        /// </list> 
        /// <para>
        /// If changing the order quantity from a nonzero quantity to a quantity equal to the difference between
        /// the order quantity and the order's cancel quantity, and if the value of the <see cref="OrderRequestor.EnforceMaxOrderQty"/>
        /// is TRUE, and if the number of new requested order quantity + order quantity + order pending quantity + order
        /// fill quantity exceeds the <see cref="OrderRequestorBase.MaxOrderQty"/> value, the order is rejected. 
        /// This situation may occur if you are modifying an existing order.
        /// </para>
        /// <para>
        /// If changing the order quantity from zero to a nonzero quantity and if the value of
        /// <see cref="OrderRequestor.EnforceMaxOrderQty"/> is TRUE, and if the number of new
        /// requested order quantity + order pending quantity + order fill quantity exceeds
        /// the <see cref="OrderRequestorBase.MaxOrderQty"/> value, the order is rejected.
        /// </para>
        /// </remarks>
        public bool ModifyQuantity(Quantity newOrderQuantity)
        {
            OrderProfileBase op = GetOrderProfile(Session);

            op.Action = OrderAction.Change;
            op.OrderQuantity = newOrderQuantity;

            // The second argument is true only when the new quantity is smaller than the current
            // OrderQuantity, compared as integers. Example: current 10, new 7 gives true; new 10
            // or 12 gives false. Price-only requests such as ModifyPrice and Move use the
            // one-argument overload.
            return m_Session.SendOrder(op, newOrderQuantity.ToInt() < OrderQuantity.ToInt());
        }

        /// <summary>
        /// Changes the quantity and price of the order.
        /// </summary>
        /// <param name="price">The new price.</param>
        /// <param name="newOrderQuantity">The new quantity.</param>
        /// <returns>
        /// <c>True</c> indicates the command has been enqueued successfully. 
        /// <br />
        /// <c>False</c> indicates that the command has not been submitted to be processed.  
        /// </returns>
        /// <remarks>
        /// <para>
        /// If the order's current status is <b>Working</b>, its status changes to <b>PendingChange and Working</b>.
        /// </para>
        /// <para>Orders with the following conditions cannot be modified.</para>
        /// <list type="bullet">
        /// <item>Order status = <b>Held or PendingChange and Held</b></item>
        /// <item>If changing the order's quantity from a non-zero quantity to a quantity equal to 
        /// the <see cref="Order.LeavesQuantity"/> which makes the total order quantity (<see cref="Order.OrderQuantity"/>
        /// plus new requested quantity) exceed the <see cref="OrderRequestorBase.MaxOrderQty"/> value,
        /// and if the value of the <see cref="OrderRequestor.EnforceMaxOrderQty"/> is <b>TRUE</b></item>
        /// <item><see cref="OrderRequestorBase.MaxOrderQty"/> is set and <i>MaxOrderQty &lt; (this.LeavesQty
        /// + requested quantity)</i></item>
        /// <item>No changing the quantity is allowed based on permissions or if other <see cref="OrderRequestor"/>
        /// restrictions are in place which prevent the order from being changed.  
        /// <see cref="OrderRequestorBase.AllowChangeQuantity"/> </item>
        /// <item>Price Limits are imposed on changing prices as defined by <see cref="OrderRequestorBase.DisableChangingPriceAndQtyOnSharedRings"/> and
        /// <see cref="OrderRequestorBase.SetChangePriceWithQuantityPriceLimit(PriceLimitTypes, Int32)"/></item>
        /// </list> 
        /// <para>
        /// If changing the order quantity from a nonzero quantity to a quantity equal to the difference between
        /// the order quantity and the order's cancel quantity, and if the value of the <see cref="OrderRequestor.EnforceMaxOrderQty"/>
        /// is TRUE, and if the number of new requested order quantity + order quantity + order pending quantity + order
        /// fill quantity exceeds the <see cref="OrderRequestorBase.MaxOrderQty"/> value, the order is rejected. 
        /// This situation may occur if you are modifying an existing order.
        /// </para>
        /// <para>
        /// If changing the order quantity from zero to a nonzero quantity and if the value of
        /// <see cref="OrderRequestor.EnforceMaxOrderQty"/> is TRUE, and if the number of new
        /// requested order quantity + order pending quantity + order fill quantity exceeds
        /// the <see cref="OrderRequestorBase.MaxOrderQty"/> value, the order is rejected.
        /// </para>
        /// </remarks>
        public bool ModifyPriceAndQuantity(Price price, Quantity newOrderQuantity)
        {
            OrderProfileBase op = GetOrderProfile(Session);

            op.Action = OrderAction.Change;
            op.OrderQuantity = newOrderQuantity;
            op.LimitPrice = price;

            // Same shrink test as ModifyQuantity. The price change has no effect on the flag,
            // which depends only on the new quantity being below OrderQuantity.
            return m_Session.SendOrder(op, newOrderQuantity.ToInt() < OrderQuantity.ToInt());
        }

        /// <summary>
        /// Moves the current order by the specified number of ticks.
        /// </summary>
        /// <param name="tickOffset">Number of ticks to offset the order.  Can be positive to move prices up, or negative to move prices down.</param>
        /// <returns>
        /// <c>True</c> indicates the command has been enqueued successfully.
        /// <br />
        /// <c>False</c> indicates that the command has not been submitted to be processed.  
        /// </returns>
        /// <remarks>
        /// A undocumented branded method of <see cref="Order.ModifyPrice"/>
        /// @htmlonly
        /// <table class="Behavior">
        /// <tr><td><table cellpadding=2><tr bgcolor=LightSteelBlue><td><b>Behaviors</b></td></tr><tr bgcolor="White"><td></td></tr></table></td></tr>
        /// </table>
        /// @endhtmlonly
        /// </remarks>
        public bool Move(int tickOffset)
        {
            // Move is ModifyPrice with a price computed by PrepareMove. It sends through the
            // one-argument SendOrder, with no quantity flag.
            OrderProfileBase op = PrepareMove(tickOffset);
            return m_Session.SendOrder(op);
        }

        /// <summary>
        /// Puts an order on hold.
        /// </summary>
        /// <returns>
        /// <c>True</c> indicates the command has been enqueued successfully.  
        /// <br />
        /// <c>False</c> indicates that the command has not been submitted to be processed.  
        /// </returns>
        /// <remarks>
        /// <para>
        /// If the order's current status is <b>Working</b>, its status changes to <b>PendingChange and Working</b>.
        /// </para>
        /// <para>
        /// An order that is already on hold or pending status cannot be put on hold.  Orders with the following conditions cannot be put on hold.
        /// </para>
        /// <list type="bullet">
        /// <item>Order status = <b>Held or PendingChange and Held</b></item>
        /// <item>No order hold is allowed (Checking the OrderRequestor object for <see cref="OrderRequestorBase.AllowOrderHold"/> 
        /// will return false)
        /// </item>
        /// </list> 
        /// </remarks>
        public bool Hold()
        {
            OrderProfileBase op = GetOrderProfile(Session);
            op.Action = OrderAction.Hold;

            return m_Session.SendOrder(op);
        }

        /// <summary>
        /// Removes the order from hold state.
        /// </summary>
        /// <returns>
        /// <c>True</c> indicates the command has been enqueued successfully.  
        /// <br />
        /// <c>False</c> indicates that the command has not been submitted to be processed.  
        /// </returns>
        /// <remarks>
        /// <para>
        /// If the order's current status is <b>Working</b>, its status changes to <b>PendingChange and Working</b>.
        /// </para>
        /// <para>
        /// An order is able to be removed from hold only if it is already on hold.  Orders with the following conditions cannot be removed from the holding state.
        /// </para>
        /// <list type="bullet">
        /// <item>Order status = <b>Pending status, Working, PartFilled, or any non-hold state</b></item>
        /// <item>No order hold is allowed (Checking the OrderRequestor object for <see cref="OrderRequestorBase.AllowOrderHold"/> 
        /// will return false)
        /// </item>
        /// </list> 
        /// </remarks>
        public bool RemoveFromHold()
        {
            OrderProfileBase op = GetOrderProfile(Session);
            // A hold is released by sending OrderAction.Resubmit; no separate release action is
            // used.
            op.Action = OrderAction.Resubmit;

            return m_Session.SendOrder(op);
        }

        /// <summary>
        /// Sends a request to the exchange for the status of the order.
        /// </summary>
        /// <returns>
        /// <c>True</c> indicates the command has been enqueued successfully.  
        /// <br />
        /// <c>False</c> indicates that the command has not been submitted to be processed.  
        /// </returns>
        public bool Inquire()
        {
            OrderProfileBase op = GetOrderProfile(Session);
            op.Action = OrderAction.Inquire;

            return m_Session.SendOrder(op);
        }

        /// <summary>
        /// Sends an update of the order carrying the monitoring user name of the session's API.
        /// </summary>
        /// <returns>
        /// <c>True</c> indicates the command has been enqueued successfully.  
        /// <br />
        /// <c>False</c> indicates that the command has not been submitted to be processed.  
        /// </returns>
        public bool UpdateMonitoringUserName()
        {
            OrderProfileBase op = GetOrderProfile(Session);
            op.Action = OrderAction.Update;
            // The monitoring user name is read from the session's API at call time, so later
            // changes to it need another call to be sent.
            op.MonitoringUserName = m_Session.m_api.MonitoringUserName;

            return m_Session.SendOrder(op);
        }

        #endregion

        #region InternalContext
        internal OrderFillTimeline OrderFillTimeline
        {
            get
            {
                return m_timeline;
            }
        }

        /// <summary>
        /// Each Prepare method builds the same profile as its public counterpart but returns it
        /// unsent. The quantity-shrink flag used by ModifyQuantity is not set here, so the caller
        /// chooses the SendOrder overload.
        /// </summary>
        internal OrderProfileBase PrepareDelete()
        {
            OrderProfileBase op = GetOrderProfile(Session);
            op.Action = OrderAction.Delete;

            return op;
        }

        internal OrderProfileBase PrepareModifyPrice(Price price)
        {
            OrderProfileBase op = GetOrderProfile(Session);

            op.Action = OrderAction.Change;
            op.LimitPrice = price;

            return op;
        }

        /// <summary>
        /// No shrink test is made here. A caller sending this profile must decide for itself
        /// whether the quantity is decreasing.
        /// </summary>
        internal OrderProfileBase PrepareModifyQuantity(Quantity newOrderQuantity)
        {
            OrderProfileBase op = GetOrderProfile(Session);

            op.Action = OrderAction.Change;
            op.OrderQuantity = newOrderQuantity;

            return op;
        }

        internal OrderProfileBase PrepareModifyPriceAndQuantity(
            Price price,
            Quantity newOrderQuantity)
        {
            OrderProfileBase op = GetOrderProfile(Session);

            op.Action = OrderAction.Change;
            op.OrderQuantity = newOrderQuantity;
            op.LimitPrice = price;

            return op;
        }

        internal OrderProfileBase PrepareMove(int tickOffset)
        {
            // The profile is built from this order's session, so PrepareMove and Move carry the
            // order's current fields apart from the shifted price.
            OrderProfileBase op = GetOrderProfile(Session);

            op.Action = OrderAction.Change;
            // The new price is offset from the profile's current limit price, with
            // Rounding.Nearest passed to Offset. That limit price is the order's own at the time
            // of the call.
            Price newPrice = op.LimitPrice.Offset(tickOffset, Rounding.Nearest);
            op.LimitPrice = newPrice;

            return op;
        }

        internal OrderProfileBase PrepareHold()
        {
            OrderProfileBase op = GetOrderProfile(Session);
            op.Action = OrderAction.Hold;

            return op;
        }

        /// <summary>
        /// Releasing a hold is expressed as OrderAction.Resubmit, the same action used by
        /// RemoveFromHold.
        /// </summary>
        internal OrderProfileBase PrepareRemoveFromHold()
        {
            OrderProfileBase op = GetOrderProfile(Session);
            op.Action = OrderAction.Resubmit;

            return op;
        }

        internal OrderProfileBase PrepareInquire()
        {
            OrderProfileBase op = GetOrderProfile(Session);
            op.Action = OrderAction.Inquire;

            return op;
        }

        /// <summary>
        /// Every public action and every Prepare method creates its profile here, so an override
        /// changes the profile used by all of them.
        /// </summary>
        protected virtual OrderProfileBase CreateOrderProfile(
            Session session, bool createNewOrderProfile)
        {
            return new OrderProfileBase(session, this, createNewOrderProfile);
        }

        /// <summary>
        /// Returns whether this is an exchange contract.
        /// </summary>
        internal virtual bool IsExchangeContract
        {
            get
            {
                // The base order always reports true; derived types may override this.
                return true;
            }
        }

        internal OrderFeedHandling.BasicOrder* getNativeOrderRef()
        {
            return m_nativeOrder.GetRef();
        }

        internal norreza.Order* ConstCoreOrder
        {
            get
            {
                // The returned pointer points into native data reached through m_nativeOrder.
                // KeepAlive covers only this getter, so the caller must keep the order alive and
                // undisposed for as long as it uses the pointer. After Dispose, GetRef throws
                // ObjectDisposedException here.
                norreza.Order* retVal = boost_ns.ToCoreOrder(m_nativeOrder.GetRef(), true);
                GC.KeepAlive(this);
                return retVal;
            }
        }

        internal GatewayKey GatewayKey
        {
            get
            {
                return InstrumentDetails.GatewayKey;
            }
        }
        #endregion

        #region Private/Proteted Members and Functions
        /// <summary>
        /// The order owns this handle, and Dispose releases it. Native reads through
        /// getNativeOrderRef fail once the handle is disposed.
        /// </summary>
        private readonly NativeOrderHandle2 m_nativeOrder;

        private Session m_Session;
        private TradeState m_tradeState;
        private String m_siteOrderKey;
        private FeedConnectionKey m_FeedConnectionKey;

        private OrderFillTimeline m_timeline;

        [HandleProcessCorruptedStateExceptions()]        
        protected virtual void Dispose(
            [MarshalAsAttribute(UnmanagedType.U1)] 
            bool disposing)
        {
            // Only disposing == true releases anything. Calling Dispose more than once is
            // harmless, because the handle clears its pointer on the first call.
            if (disposing)
            {
                try
                {
                }
                finally
                {
                    // Code in a finally block is not cut short by a thread abort. Placing the
                    // release here, behind an empty try, lets the native free run to completion
                    // once it starts.
                    m_nativeOrder.Dispose();
                }
            }
        }

        public void Dispose()
        {
            // SuppressFinalize comes after Dispose(true), once the native handle has been
            // released.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
namespace LanvoVan
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using boost;
    using OrderFeedHandling;

    unsafe internal partial class NativeFillHandle : IDisposable
    {
        private boost.FillRecord* m_ptr;

        [HandleProcessCorruptedStateExceptionsAttribute()]
        protected virtual void Dispose ([MarshalAsAttribute(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                boost.FillRecord* nativePtr = m_ptr;
                if (nativePtr != null)
                {
                    // DestroyFillRecord runs before delete, while the record is still valid. Clearing m_ptr
                    // afterwards makes a repeated Dispose do nothing.
                    boost_ns.DestroyFillRecord(nativePtr);
                    boost_ns.delete((void*)nativePtr);
                }
                m_ptr = ((boost.FillRecord*)0);
            }
            else
            {
                // On the non-disposing path the fill record is not freed here; only FinalizeNative runs.
                FinalizeNative();
            }
        }

        public void Dispose ()
        {
            Dispose(true);
            // Called after the release for the same reason: the finalizer path is skipped once the
            // native record is gone.
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The handle takes ownership of ptr. Dispose passes it to DestroyFillRecord and then deletes it, so the
        /// same pointer must not be freed elsewhere or given to a second handle. With the default
        /// null, Dispose only clears the field.
        /// </summary>
        public NativeFillHandle (boost.FillRecord* ptr=null)
        {
            m_ptr = ptr;
        }
    }
}
namespace LanvoVan.JALVOZO
{
    using System;
    using System.Collections.Generic;
    using Native = LanvoVan.JALVOZO.NativeDelegates;
    using LanvoVan.Logging;
    using Patterns;
    using System.Runtime.InteropServices;
    using norreza;
    using System.Security;
    using System.Runtime.ExceptionServices;    
    
    /// <summary>
    /// Represents a fill.
    /// </summary>
    public unsafe partial class Fill : IInstrumentDetailsProvider, IEquatable<Fill>, IDisposable
    {
        /// <summary>
        /// The fill owns this handle, and Dispose releases it, ending the lifetime of every native
        /// pointer taken from this fill.
        /// </summary>
        private readonly NativeFillHandle m_fill;
        
        /// <summary>
        /// This property is reserved for EXCLUSIVE use by the API and should not be used.
        /// </summary>
        private IExtendedData m_UserData;
    
        /// <summary>
        /// This property is reserved for EXCLUSIVE use by the API and should not be used.
        /// </summary>
        private IExtendedData m_TTInternalData;
        
        /// <summary>Gets the <see cref="InstrumentDetails"/> instance associated with this
        /// <see cref="Fill"/>.</summary>
        /// <value>The <see cref="InstrumentDetails"/> for this fill.</value>
        private InstrumentDetails m_InstrumentDetails;

        private Session m_Session;
        private InternalFeedConnectionKey m_FeedConnectionKey;
        private OrderFillTimeline m_timeline;

        /// <returns>The hash code for this <see cref="Fill"/>.</returns>
        public override int GetHashCode()
        {
            // Equal fills must yield equal hash codes, so calcHashCode has to stay consistent with
            // fillsEqual. KeepAlive holds this fill reachable until the native read is done.
            int retVal = calcHashCode();
            GC.KeepAlive(this);
            return retVal;
        }

        /// <summary>Determines whether the specified <see cref="Fill"/> is
        /// equal to this instance.</summary>
        /// <param name="other">The <see cref="Fill"/> to compare with this instance.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="Fill"/> is equal to this
        /// instance; otherwise, <c>false</c>.
        /// </returns>
        public virtual bool Equals(Fill other)
        {
            // The same instance is equal to itself without a native comparison.
            if (object.ReferenceEquals(this, other)) return true;
            // other is cast to object so the null test does not call the overloaded ==. That
            // operator calls back into Equals, which would recurse without end.
            if (null == (object)other) return false;
            // The comparison uses the other fill's native record, so equality depends on native
            // contents rather than on the managed wrapper identity.
            var retVal = fillsEqual(other.m_fill.GetRef());
            GC.KeepAlive(this);
            return retVal;
        }          

        /// <summary>Determines whether the specified <see cref="Object"/> is
        /// equal to this instance.</summary>
        /// <param name="other">The <see cref="Object"/> to compare with this instance.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="Object"/> is equal to this
        /// instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object other)
        {
            // An as-cast yields null for null and for any object that is not a Fill, so both cases
            // return false.
            Fill otherFill = other as Fill;
            if (otherFill != null)
                return Equals(otherFill);
            return false;
        }

        /// <summary>
        /// Compare 2 fills for equality.
        /// </summary>
        /// <param name="lhs">left hand side of the equality operator.</param>
        /// <param name="rhs">right hand side of the equality operator.</param>
        /// <returns>
        /// <c>true</c> if they are equal, <c>false</c> otherwise.
        /// </returns>
        public static bool operator ==(Fill lhs, Fill rhs)
        {
            if ((object)lhs != null)
            {
                // When rhs is null, Fill.Equals returns false at its null check without touching
                // native data.
                return lhs.Equals(rhs);
            }
            else if ((object)rhs != null)
            {
                return rhs.Equals(lhs);
            }

            return true; // lhs and rhs are both null
        }

        /// <summary>
        /// Compare 2 fill strings for inequality.
        /// </summary>
        /// <param name="lhs">left hand side of the inequality operator.</param>
        /// <param name="rhs">right hand side of the inequality operator.</param>
        /// <returns>
        /// <c>true</c> if they are not equal, <c>false</c> otherwise.
        /// </returns>
        public static bool operator !=(Fill lhs, Fill rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>Gets the <see cref="InstrumentDetails"/> instance
        /// associated with this <see cref="Fill"/>.</summary>
        /// <value>The <see cref="InstrumentDetails"/> for this fill.</value>
        public virtual InstrumentDetails InstrumentDetails
        {
            get { return m_InstrumentDetails; }
        }

        /// <summary>
        /// Returns the <see cref="FeedConnectionKey"/> of the feed that sent this fill.
        /// </summary>
        public FeedConnectionKey FeedConnectionKey
        {
            get
            {
                // The public key is unwrapped from the internal key held by this fill.
                return m_FeedConnectionKey.FeedConnectionKey;
            }
        }

        /// <summary>Gets the <see cref="InstrumentKey"/>.</summary>
        /// <remarks>This property is the same as <see cref="InstrumentDetails.Key">
        /// InstrumentDetails.Key</see> and is here for convenience.</remarks>
        /// <value>The instrument key.</value>
        public InstrumentKey InstrumentKey
        {
            get
            {
                return InstrumentDetails.Key;
            }
        }
    
        /// <summary>Gets the give up id.</summary>
        /// <remarks>
        /// @htmlonly
        /// <table class="Tag">
        /// <tr><td><table cellpadding=2><tr bgcolor=LightSteelBlue><td><b>Tag</b></td></tr><tr bgcolor="White"><td>117 - GiveUpID</td></tr></table></td></tr>
        /// </table>
        /// @endhtmlonly
        /// </remarks>
        /// <value>The give up id.</value>
        public string GiveUpId
        {
            get
            {
                // A null native string yields String.Empty, so these string properties never
                // return null. new string(sbyte*) reads up to the first zero byte and decodes with
                // the system's default ANSI code page.
                sbyte* sbyteStr = uSeriesFill.give_up_id;
                string retVal = sbyteStr != null ? new string(sbyteStr) : String.Empty;
                GC.KeepAlive(this);
                return retVal;
            }
        }
    
        /// <summary>Gets the exchange group id for this fill.</summary>
        /// <remarks>
        /// @htmlonly
        /// <table class="Tag">
        /// <tr><td><table cellpadding=2><tr bgcolor=LightSteelBlue><td><b>Tag</b></td></tr><tr bgcolor="White"><td>EGI</td></tr></table></td></tr>
        /// </table>
        /// @endhtmlonly
        /// </remarks>
        /// <value>The exchange group id.</value>
        public string ExchangeGroupId
        {
            get
            {
                // Same null-to-empty rule as GiveUpId, applied to the inbound message fields.
                sbyte* sbyteStr = inMessage.ExchangeGroupID;
                string retVal = sbyteStr != null ? new string(sbyteStr) : String.Empty;
                GC.KeepAlive(this);
                return retVal;
            }
        }

        /// <summary>Gets the exchange member id for this fill.</summary>
        /// <remarks>
        /// @htmlonly
        /// <table class="Tag">
        /// <tr><td><table cellpadding=2><tr bgcolor=LightSteelBlue><td><b>Tag</b></td></tr><tr bgcolor="White"><td>EMI</td></tr></table></td></tr>
        /// </table>
        /// @endhtmlonly
        /// </remarks>
        /// <value>The exchange member id.</value>
        public string ExchangeMemberId
        {
            get
            {
                sbyte* sbyteStr = inMessage.ExchangeMemberID;
                string retVal = sbyteStr != null ? new string(sbyteStr) : String.Empty;
                GC.KeepAlive(this);
                return retVal;
            }
        }
        
        /// <summary>Gets the exchange trader id for this fill.</summary>
        /// <remarks>
        /// @htmlonly
        /// <table class="Tag">
        /// <tr><td><table cellpadding=2><tr bgcolor=LightSteelBlue><td><b>Tag</b></td></tr><tr bgcolor="White"><td>ETI</td></tr></table></td></tr>
        /// </table>
        /// @endhtmlonly
        /// </remarks>
        /// <value>The exchange trader id.</value>
        public string ExchangeTraderId
        {
            get
            {
                sbyte* sbyteStr = inMessage.ExchangeTraderID;
                string retVal = sbyteStr != null ? new string(sbyteStr) : String.Empty;
                GC.KeepAlive(this);
                return retVal;
            }
        }

        /// <summary>Gets the contents of the fill free form text 2 from released API version 5.6.10.
        /// This field is used internally and should not be used by applications.
        /// It is recommended that applications use the <see cref="Fill.UserData"/> and/or 
        /// <see cref="Fill.TTInternalData"/> to store future notion.<remarks>
        /// @htmlonly
        /// <table class="Tag">
        /// <tr><td><table cellpadding=2><tr bgcolor=LightSteelBlue><td><b>Tag</b></td></tr><tr bgcolor="White"><td>2</td></tr></table></td></tr>
        /// </table>
        /// @endhtmlonly
        /// </remarks></summary>
        public string FFT2
        {
            get
            {
                sbyte* sbyteStr = inMessage.free_form_text2;
                string retVal = sbyteStr != null ? new string(sbyteStr) : String.Empty;
                GC.KeepAlive(this);
                return retVal;
            }
        }

        /// <summary>Gets the contents of the fill free form text 3 from released API version 5.6.19.
        /// This field is used internally and should not be used by applications.
        /// It is recommended that applications use the <see cref="Fill.UserData"/> and/or 
        /// <see cref="Fill.TTInternalData"/> to store future notion.</summary>
        /// <remarks>
        /// @htmlonly
        /// <table class="Tag">
        /// <tr><td><table cellpadding=2><tr bgcolor=LightSteelBlue><td><b>Tag</b></td></tr><tr bgcolor="White"><td>3</td></tr></table></td></tr>
        /// </table>
        /// @endhtmlonly
        /// </remarks>
        public string FFT3
        {
            get
            {
                sbyte* sbyteStr = inMessage.free_form_text3;
                string retVal = sbyteStr != null ? new string(sbyteStr) : String.Empty;
                GC.KeepAlive(this);
                return retVal;
            }
        }

        /// <summary>Gets the group id for this fill.</summary>
        /// <remarks>
        /// @htmlonly
        /// <table class="Tag">
        /// <tr><td><table cellpadding=2><tr bgcolor=LightSteelBlue><td><b>Tag</b></td></tr><tr bgcolor="White"><td>GI</td></tr></table></td></tr>
        /// </table>
        /// @endhtmlonly
        /// </remarks>
        /// <value>The group id.</value>
        public string GroupId
        {
            get
            {
                sbyte* sbyteStr = inMessage.GroupID;
                string retVal = sbyteStr != null ? new string(sbyteStr) : String.Empty;
                GC.KeepAlive(this);
                return retVal;
            }
        }

        /// <summary>
        /// Provides version of this fill
        /// </summary>
        public int Version
        {
            get 
            { 
                // The version is read from native data on every access.
                var retVal = uMessageVersion;
                GC.KeepAlive(this);
                return retVal; 
            }
        }


        /// <summary>Gets the member id for this fill.</summary>
        /// <remarks>
        /// @htmlonly
        /// <table class="Tag">
        /// <tr><td><table cellpadding=2><tr bgcolor=LightSteelBlue><td><b>Tag</b></td></tr><tr bgcolor="White"><td>MI</td></tr></table></td></tr>
        /// </table>
        /// @endhtmlonly
        /// </remarks>
        /// <value>The member id.</value>
        public string MemberId
        {
            get
            {
                sbyte* sbyteStr = inMessage.MemberID;
                string retVal = sbyteStr != null ? new string(sbyteStr) : String.Empty;
                GC.KeepAlive(this);
                return retVal;
            }
        }

        /// <summary>Gets the site order key associated with this order fill.</summary>
        /// <remarks>
        /// @htmlonly
        /// <table class="Tag">
        /// <tr><td><table cellpadding=2><tr bgcolor=LightSteelBlue><td><b>Tag</b></td></tr><tr bgcolor="White"><td>37 - OrderID</td></tr></table></td></tr>
        /// </table>
        /// @endhtmlonly
        /// </remarks>
        /// <value>The key of the associated order.</value>
        public string SiteOrderKey
        {
            get
            {
                sbyte* sbyteStr = uSeriesFill.site_order_key;
                string retVal = sbyteStr != null ? new string(sbyteStr) : String.Empty;
                GC.KeepAlive(this);
                return retVal;
            }
        }

        /// <summary>Gets the trader id for this fill.</summary>
        /// <remarks>
        /// @htmlonly
        /// <table class="Tag">
        /// <tr><td><table cellpadding=2><tr bgcolor=LightSteelBlue><td><b>Tag</b></td></tr><tr bgcolor="White"><td>TI</td></tr></table></td></tr>
        /// </table>
        /// @endhtmlonly
        /// </remarks>
        /// <value>The trader id.</value>
        public string TraderId
        {
             get
            {
                sbyte* sbyteStr = inMessage.TraderID;
                string retVal = sbyteStr != null ? new string(sbyteStr) : String.Empty;
                GC.KeepAlive(this);
                return retVal;
            }
         }

#region Confirming
        /// <summary>
        /// Retrieves the give-up ID that was on the other side of the fill,
        /// this is the other party to the trade, not the user.
        /// </summary>
        /// <remarks>
        /// @htmlonly
        /// <table class="Tag">
        /// <tr><td><table cellpadding=2><tr bgcolor=LightSteelBlue><td><b>Tag</b></td></tr><tr bgcolor="White"><td>SorderCounterGiveupId</td></tr></table></td></tr>
        /// </table>
        /// @endhtmlonly
        /// </remarks>
        public string CounterPartyGiveUpId
        {
            get
            {
                // Counterparty values come from uCounterSeriesFill, not uSeriesFill. The same
                // null-to-empty rule applies.
                sbyte* val = uCounterSeriesFill.give_up_id;
                string retVal = null != val ? new string(val): string.Empty;
                GC.KeepAlive(this);
                return retVal;
            }
        }
        
         /// <summary>
         /// Retrieves the member ID for the other party of the order.
         /// </summary>
        /// <remarks>
        /// @htmlonly
        /// <table class="Tag">
        /// <tr><td><table cellpadding=2><tr bgcolor=LightSteelBlue><td><b>Tag</b></td></tr><tr bgcolor="White"><td>27</td></tr></table></td></tr>
        /// </table>
        /// @endhtmlonly
        /// </remarks>
        public string CounterpartyMemberId
        {
            get
            {
                sbyte* val = uCounterSeriesFill.MemberID;
                string retVal = (null != val) ? new string(val): string.Empty;
                GC.KeepAlive(this);
                return retVal;
            }
        }
    
    
        /// <summary>
        /// Retrieves the give-up member ID for this fill.
        /// </summary>
        /// <remarks>
        /// @htmlonly
        /// <table class="Tag">
        /// <tr><td><table cellpadding=2><tr bgcolor=LightSteelBlue><td><b>Tag</b></td></tr><tr bgcolor="White"><td>21</td></tr></table></td></tr>
        /// </table>
        /// @endhtmlonly
        /// </remarks>
        public string GiveupMemberId
        {
            get
            {
                // The give-up member id is read from uSeriesFill, while MemberId is read from
                // inMessage. The two properties can therefore differ.
                sbyte* val = uSeriesFill.MemberID;
                string retVal = (null != val) ? new string(val) : string.Empty;
                GC.KeepAlive(this);
                return retVal;
            }
        }

        /// <summary>
        /// Provides the date in between the clearing date and transaction
        /// date/time.   The clearing date is returned if it is not min
        /// datetime.
        /// </summary>
        public DateTime ClearingOrTransactionDateTime
        {
            get
            {
                // DateTime.MinValue marks a missing clearing date. Example: a ClearingDate of
                // MinValue returns TransactionDateTime; any other ClearingDate is returned as is.
                if (ClearingDate != DateTime.MinValue)
                    return ClearingDate;

                return TransactionDateTime;
            }
        }

        /// <summary>
        /// Retrieve the source in a fill, i.e. Exchange, Market Data, etc this will tell the system where the information truly came from.
        /// </summary>
        /// <remarks>
        /// <br/>
        /// @htmlonly
        /// <table class="Members">
        /// <tr><td><table cellpadding=2><tr bgcolor=LightSteelBlue><td><b>Members</b></td></tr><tr bgcolor="White"><td></td></tr></table></td></tr>
        /// </table>
        /// @endhtmlonly
        /// @li static FillSource.Any 	 
        /// @li static FillSource.Exchange
        /// @li static FillSource.HistoricalCallback    
        /// @li static FillSource.LexiconStrategy    
        /// @li static FillSource.MarketData    
        /// @li static FillSource.MatchingEngine    
        /// @li static FillSource.Order    
        /// @li static FillSource.OtherOrder
        /// <br/><br/>
        /// @htmlonly
        /// <table class="Cross-Reference">
        /// <tr><td><table cellpadding=2><tr bgcolor=LightSteelBlue><td><b>Tag</b></td></tr><tr bgcolor="White"><td>X - MarketDataDealSource</td></tr></table></td></tr>
        /// </table>
        /// @endhtmlonly
        /// </remarks>
        public string FillSource
        {
            get
            {
                sbyte* val = uSeriesFill.fill_source;
                string retVal = (null != val) ? new string(val): string.Empty;
                GC.KeepAlive(this);
                return retVal;
            }
        }

        /// <summary>
        /// Unique within a Session for each fill
        /// </summary>
        /// <remarks>
        /// @htmlonly
        /// <table class="Tag">
        /// <tr><td><table cellpadding=2><tr bgcolor=LightSteelBlue><td><b>Tag</b></td></tr><tr bgcolor="White"><td>1</td></tr></table></td></tr>
        /// </table>
        /// @endhtmlonly
        /// <br/>
        /// @htmlonly
        /// <table class="Cross-Reference">
        /// <tr><td><table cellpadding=2><tr bgcolor=LightSteelBlue><td><b>Cross-Reference</b></td></tr><tr bgcolor="White"><td><a href="http://www.onixs.biz/fix-dictionary/4.2/fields_by_tag.html" target="family">FIX Tag Mappings</a></td></tr></table></td></tr>
        /// </table>
        /// @endhtmlonly
        /// </remarks>
        public string FillKey 
        {
            get
            {
                sbyte* val = uSeriesFill.fill_key;
                string retVal = (null != val) ? new string(val) : string.Empty;
                GC.KeepAlive(this);
                return retVal;
            }
        }
        /// <summary>
        /// For adrif, FLEX SPAN and ICE only, this is the address that actaully contains the
        /// contract information.  If blank the fill does not have this information yet.
        /// </summary>
        public uint ConfirmAddress
        {
            get
            {
                // The value is read directly from the confirmation message, with no check on
                // whether the address has been filled in.
                var retVal = uConfirmationMessage.address;
                GC.KeepAlive(this);
                return retVal;
            }
        }

        /// <summary>
        /// Provides the member ID for the other confirmer
        /// </summary>
        public string ConfirmMemberId
        {
            get
            {
                // The confirmer fields come from uConfirmationMessage and follow the same
                // null-to-empty rule.
                sbyte* sbyteStr = uConfirmationMessage.MemberID;
                string retVal = sbyteStr != null ? new string(sbyteStr) : String.Empty;
                GC.KeepAlive(this);
                return retVal;
            }
        }
 
        /// <summary>
        /// Provides the group id for the other confirmer
        /// </summary>
        public string ConfirmGroupId
        {
            get
            {
                sbyte* sbyteStr = uConfirmationMessage.GroupID;
                string retVal = sbyteStr != null ? new string(sbyteStr) : String.Empty;
                GC.KeepAlive(this);
                return retVal;
            }
        }
 
        /// <summary>
        /// Provides the trader id for the other confirmer
        /// </summary>
        public string ConfirmTraderId
        {
            get
            {
                sbyte* sbyteStr = uConfirmationMessage.TraderID;
                string retVal = sbyteStr != null ? new string(sbyteStr) : String.Empty;
                GC.KeepAlive(this);
                return retVal;
            }
        }

        /// <summary>
        /// Confirms this fill using the AccountName
        /// </summary>
        /// <param name="errorMessage">out Error message</param>
        /// <returns>true if sending the message to the server was successful, false otherwise</returns>
        public bool Confirm(out string errorMessage)
        {
            // Confirms using this fill's AccountName. Both the result and errorMessage come from
            // the two-argument overload.
            return Confirm(AccountName, out errorMessage);
        }

        /// <summary>
        /// Answers the question: Have we sent a confirm for this?
        /// True means that we've sent a confirm for this, false means that we have not.
        /// </summary>
        public bool IsConfirmed
        {
            get
            {
                // The confirm status is read on every access, not cached.
                var retVal = getConfirmStatus();
                GC.KeepAlive(this);
                return retVal;
            }
        }

        /// <summary>
        /// Answers the question: What type of fill?  True means it's an A-spreader winning leg fill, 
        /// The item may or may not show on the blotter, false means this item isn't an autospreader
        /// winning leg fill, but rather something else.
        /// </summary>
        public bool IsAutospreaderLegFill
        {
            get
            {
                var retVal = isAutospreaderLegFill();
                GC.KeepAlive(this);
                return retVal;
            }
        }
        
        /// <summary>
        /// Answers the question: What type of fill?  True means it's an A-spreader synthetic order 
        /// fill, which will always show on the blotter. False means that we have some other type of
        /// fill.
        /// </summary>
        public bool IsAutospreaderSyntheticFill
        {
            get
            {
                var retVal = isAutospreaderSyntheticFill();
                GC.KeepAlive(this);
                return retVal;
            }
        }

        /// <summary>
        /// If true, this fill is a fully filled SSE child fill, false otherwise.
        /// </summary>
        public bool IsSseChildFill
        {
            get
            {
                var retVal = isSSEChildFill();
                GC.KeepAlive(this);
                return retVal;
            }
        }

        /// <summary>
        /// If true, this fill is from the sniper leg
        /// false otherwise.
        /// </summary>
        public bool IsSniperLeg
        {
            get
            {
                var retVal = isSniperLeg();
                GC.KeepAlive(this);
                return retVal;
            }
        }

        /// <summary>
        /// True if the fill was from an order that was placed in order to adjust
        /// a position, false otherwise.
        /// </summary>
        public bool IsHedge
        {
            get
            {
                var retVal = isHedge();
                GC.KeepAlive(this);
                return retVal;
            }
        }

        public bool IsQuoting
        {
            get
            {
                var retVal = isQuoting();
                GC.KeepAlive(this);
                return retVal;
            }
        }

        /// <summary>
        /// Indicates if this is a fill for a leg of an exchange spread. This will return false for leg fill of a SPAN, Flex, or Autospreader spread
        /// </summary>
        /// <remarks>
        /// A Fill's <see cref="Fill::OrderType"/> will show as A (Automatic) for all ExchangeSpread, AIQ (Attribute), Autospreader, Flex, and SPAN leg fills.  
        /// This method is provided so that you can indicate if a fill is a fill for a leg of an Exchange Spread vs an autospreader
        /// leg fill
        /// </remarks>
        public bool IsExchangeSpreadLegFill
        {
            get
            {
                var retVal = isExchangeSpreadLegFill();
                GC.KeepAlive(this);
                return retVal;
            }
        }
#endregion

        internal OrderFillTimeline OrderFillTimeline
        {
            get
            {
                return m_timeline;
            }
        }

        internal InternalFeedConnectionKey InternalFeedConnectionKey
        {
            get
            {
                return m_FeedConnectionKey;
            }
        }

        /// <summary>
        /// This just a helper method for the gateway key, we have this
        /// in the instrument details so no need for a separate incomplete
        /// key structure.  It is safe use in Session.Add(Order ) and 
        /// various other places.  If you are planning on initializing a
        /// gateway key to keep around for any length of time, create a new
        /// value type and create a constructor like so, GatewayKey(fill),
        /// don't just copy / cleave this as you might run into issues
        /// with errors being propagated up into the side interface.
        /// </summary>
        internal GatewayKey GatewayKey
        {
            get
            {
                return InstrumentDetails.GatewayKey;
            }
        }

        internal OrderFeedHandling.Fill* NativeConst
        {
            get
            {
                // The raw native pointer is returned without KeepAlive. The caller must keep this
                // fill reachable and undisposed while using it.
                return uKey;
            }
        }

        internal virtual norreza.SeriesID* SeriesID
        {
            get
            {
                // This is the address of a field inside the native fill. It stays usable only
                // while the fill is reachable and not disposed; KeepAlive protects only until this
                // getter returns.
                norreza.SeriesID* retVal = &(uKey->series_id);
                GC.KeepAlive(this);
                return retVal;
            }
        }

        /// <summary>
        /// Returns whether this is an exchange contract.
        /// </summary>
        internal virtual bool IsExchangeContract
        {
            get
            {
                // The base fill always reports true; derived types may override this.
                return true;
            }
        }

        [HandleProcessCorruptedStateExceptions()]        
        protected virtual void Dispose(
            [MarshalAsAttribute(UnmanagedType.U1)] 
            bool disposing)
        {
            if (disposing)
            {
                try
                {
                }
                finally
                {
                    // Same pattern as Order: the release sits in finally so an abort cannot
                    // interrupt it. A repeated Dispose reaches a handle whose pointer is already
                    // null.
                    m_fill.Dispose();
                }
            }
        }

        public void Dispose()
        {
            // Releases the native fill handle, then suppresses finalization.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Holds a marshaling context and releases it when disposed.
    /// </summary>
    unsafe internal partial class Marshal : IDisposable
    {
        private readonly msclr.interop.marshal_context m_context;

        [HandleProcessCorruptedStateExceptionsAttribute()]
        protected virtual void Dispose ([MarshalAsAttribute(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                }
                finally
                {
                    // The marshal context is released inside finally for the same reason: once
                    // started, the release is not interrupted by a thread abort.
                    m_context.Dispose();
                }
            }
        }

        public void Dispose ()
        {
            // Releases the marshal context, then suppresses finalization.
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
    
    static class Factory
    {
        public static unsafe Order CreateOrder(Session session, void *order, TradeState tradeState)
        {
            // The untyped pointer is cast to OrderRecord* without any check, so callers must pass
            // a pointer to that type.
            return OrderFactory.CreateOrder(session, (boost.OrderRecord *)order, tradeState);
        }

        public static unsafe Fill CreateFill(Session session, void *fill)
        {
            // The untyped pointer is cast to FillRecord* without any check, so callers must pass a
            // pointer to that type.
            return new Fill(session, (boost.FillRecord *)fill);
        }
    }
}
