using System;
using System.Collections.Generic;
using LanvoVan.JALVOZO;
using LanvoVan.Utils;
using LanvoVan.JALVOZO.Autospreader;

namespace LanvoVan.JALVOZO.Tradebook
{
    /// <summary>
    /// TradeSubscription is an <see cref="DispatcherBoundSubscription"/> that represent a trade subscription.
    /// </summary>
    public class TradeSubscription : DispatcherBoundSubscription, ISendOrderBeforeAfterNotify
    {
        #region --- delegate handlers ---
        /// <summary>
        /// Fires when one of your orders is added to the order book and
        /// is found and updated in the trade subscription.
        /// </summary>
        public event EventHandler<OrderAddedEventArgs> OrderAdded;
        /// <summary>
        ///  Fires when the primary product on one of your orders received an
        ///  update that deletes the order from the host.
        /// </summary>
        public event EventHandler<OrderDeletedEventArgs> OrderDeleted;
        /// <summary>
        /// Fires when the primary product on one of you orders received an
        /// order book update that is a complete or partial fill.
        /// </summary>
        public event EventHandler<OrderFilledEventArgs> OrderFilled;
        /// <summary>
        ///  Fires when one of your orders is rejected and the order is found
        ///  and updated in the trade subscription.
        /// </summary>
        public event EventHandler<OrderRejectedEventArgs> OrderRejected;
        /// <summary>
        ///  Fires when the primary product on one of your orders received an
        ///  order book update that did NOT delete the order from the host,
        ///  did NOT result in a fill, and the order is found and updated in
        ///  the trade subscription.
        /// </summary>
        public event EventHandler<OrderUpdatedEventArgs> OrderUpdated;
        /// <summary>
        /// Fires when the status of one of your orders is unknown and the
        /// order is found and updated in the trade subscription.
        /// </summary>
        public event EventHandler<OrderStatusUnknownEventArgs> OrderStatusUnknown;
        /// <summary>
        ///  Fires when a snapshot of the order book is downloaded.
        /// </summary>
        public event EventHandler<OrderBookDownloadEventArgs> OrderBookDownload;
        /// <summary>
        ///  Fires when the work up owner on the order changes.
        /// </summary>
        public event EventHandler<WorkupOwnerUpdatedEventArgs> WorkupOwnerUpdated;
        /// <summary>
        ///  Fires when an order is timed out.
        /// </summary>
        public event EventHandler<OrderTimeoutEventArgs> OrderTimeout;
        /// <summary>
        ///  Fires when confirming a fill fails.
        /// </summary>
        public event EventHandler<ConfirmFillFailedEventArgs> ConfirmFillFailed;
        /// <summary>
        /// Fires when an administratively entered Fill is received.
        /// </summary>
        public event EventHandler<FillAddedEventArgs> AdminFillAdded;
        /// <summary>
        /// Fires when a Fill is deleted.
        /// </summary>
        public event EventHandler<FillDeletedEventArgs> AdminFillDeleted;
        /// <summary>
        /// Fires when a Fill amendment to a fill that is found and updated in
        /// the trade subscription occurs.
        /// </summary>
        public event EventHandler<FillAmendedEventArgs> FillAmended;
        /// <summary>
        /// Fires when a snapshot of the fill book is downloaded.
        /// </summary>
        public event EventHandler<FillBookDownloadEventArgs> FillBookDownload;
        /// <summary>
        /// Fires when a snapshot of fills data is started.
        /// </summary>
        public event EventHandler<FillListEventArgs> FillListStart;
        /// <summary>
        /// Fires when a snapshot of fills data is completed.
        /// </summary>
        public event EventHandler<FillListEventArgs> FillListEnd;
        /// <summary>
        /// Fires when a rollover occurs.
        /// </summary>
        public event EventHandler<RolloverEventArgs> Rollover;
		/// <summary>
		/// Fires when a new Fill is added in a trade subscription.
		/// </summary>
		public event EventHandler<FillAddedEventArgs> FillRecordAdded;
        /// <summary>
        /// Fires when a trade subscription is reset.
        /// </summary>
        public event EventHandler<TradeSubscriptionResetEventArgs> TradeSubscriptionReset;
        /// <summary>
        /// Fires when the profit and loss of the subscription is updated.
        /// </summary>
        public event EventHandler<ProfitLossChangedEventArgs> ProfitLossChanged;
        #endregion //--------------------------------------------------
        /// <summary>
        /// Constructor to create a trade subscription.
        /// </summary>
        /// <param name="session">The session object to create this trade subscription.</param>
        /// <param name="dispatcher">The dispatcher to receive events for this trade subscription.</param>
        public TradeSubscription(Session session, Dispatcher dispatcher)
            : this(session, dispatcher, false, false, false, false)
        {
        }

        /// <summary>
        /// String that identifies this object in log messages, created
        /// by the constructors.
        /// </summary>
        internal string LogId { get; set; }

        private List<TradeSubscriptionFilter> m_filters   = new List<TradeSubscriptionFilter>();

        /// <summary>
        /// Created in the constructor and never replaced. All state and most properties delegate to
        /// it.
        /// </summary>
        internal Tradebook                    m_tradeBook = null;
        private bool                          m_disposed  = false;
        /// <summary>
        /// Constructor to create a trade subscription.
        /// </summary>
        /// <param name="session">The session object to create this trade subscription.</param>
        /// <param name="dispatcher">The dispatcher to receive events for this trade subscription.</param>
        /// <param name="enablePNLCalculation">If true, the it will enable PNL calculation.</param>
        /// <param name="ownOrdersOnly">If true, the subscription will only track order owned by the Session.</param>
        /// <param name="enableTrackTrades">If true, the subscription will enable track trade.</param>
        /// <param name="includePositionReserve">If true, the subscripiton will include Position Reserve orders.</param>
        public TradeSubscription(Session session, Dispatcher dispatcher, bool enablePNLCalculation, bool ownOrdersOnly, bool enableTrackTrades, bool includePositionReserve)
            :base(session, dispatcher)
        {

            // The tradebook receives this subscription so that it can call back into the handler
            // and override methods. It must exist before LogId and any property that delegates to
            // it are used.
            m_tradeBook = new Tradebook(session, dispatcher, enablePNLCalculation, ownOrdersOnly, enableTrackTrades, includePositionReserve, this);
            // The hash code makes LogId tell apart several subscriptions on the same session in
            // the logs.
            this.LogId = string.Format("[{0} TSub h{1}]", Session, GetHashCode());
        }

        /// <summary>
        /// Disposes the subscription instance and its tradebook.
        /// </summary>
        /// <param name="dispose">Passed on to the base class.</param>
        protected override void Dispose(bool dispose)
        {
            // The guard makes Dispose idempotent. The tradebook and the base class are disposed
            // only once, even if Dispose is called repeatedly.
            if (!m_disposed)
            {
                // The flag is set before the tradebook is disposed. If that disposal throws, a
                // later call will not try again.
                m_disposed = true;
                m_tradeBook.Dispose();
                base.Dispose(dispose);
             }

        }

        /// <summary>
        /// Gets a value indicating whether the subscription has been disposed.
        /// </summary>
        public bool IsDisposed
        {
            get
            {
                return m_disposed;
            }
        }

        /// <summary>
        /// Gets or sets whether P&amp;L should be calculated and notified through events.
        /// </summary>
        public virtual bool EnablePNL
        {
            get
            {
                return m_tradeBook.EnablePNL;
            }
            set
            {
                m_tradeBook.EnablePNL = value;
            }
        }

        /// <summary>
        /// Gets whether the trade subscription only tracks orders owned by the
        /// session.
        /// </summary>
		public bool OwnOrdersOnly
		{
			get
			{
				return m_tradeBook.OwnOrdersOnly;
			}
		}
        /// <summary>
        /// Gets or sets whether the trade subscription keeps track of fills related to its orders.
        /// </summary>
		public bool TrackTrade
		{
			get
			{
				return m_tradeBook.TrackTrade;
			}
			set
			{
				m_tradeBook.TrackTrade = value;
			}
		}

        /// <summary>
        /// Gets or sets whether the trade subscription should include position reserve
        /// orders (hidden orders).
        /// </summary>
		public bool IncludePositionReserve
		{
			get
			{
				return m_tradeBook.IncludePositionReserve;
			}
			set
			{
				m_tradeBook.IncludePositionReserve = value;
			}
		}

        /// <summary>
        /// Gets or sets the methodology to calculate profit and loss.
        /// </summary>
		public ProfitLossCalculationType CalculationType
		{
			get
			{
				return m_tradeBook.CalculationType;
			}
			set
			{
				m_tradeBook.CalculationType = value;
			}
		}
        /// <summary>
        /// Gets the <see cref="ProfitLossValue">ProfitLoss</see> for this trade subscription.
        /// </summary>
		public ProfitLossValue ProfitLoss
		{
			get
			{
				return m_tradeBook.ProfitLoss;
			}
		}
        /// <summary>
        /// Gets the <see cref="ProfitLossValue">Open profit and loss</see>
        /// associated with this subscription's tradebook.
        /// </summary>
		public ProfitLossValue OpenProfitLoss
		{
			get
			{
				return m_tradeBook.OpenProfitLoss;
			}
		}
        /// <summary>
        /// Gets the <see cref="ProfitLossValue">Realized profit and loss</see>
        /// associated with this subscription's tradebook.
        /// </summary>
		public ProfitLossValue RealizedProfitLoss
		{
			get
			{
				return m_tradeBook.RealizedProfitLoss;
			}
		}
        /// <summary>
        /// Gets the <see cref="ProfitLossStatistics">profit and loss statistics</see>
        /// for the trades contained in the tradebook.
        /// </summary>
		public virtual ProfitLossStatistics ProfitLossStatistics
		{
			get
			{
				return m_tradeBook.ProfitLossStatistics;
			}
		}

        /// <summary>
        /// Gets a dictionary of known <see cref="Trade"/> objects to the current subscription.
        /// </summary>
        /// <returns>A dictionary of <see cref="Trade"/> objects.</returns>
		public IDictionary<string, Trade> GetTrades()
		{
			return m_tradeBook.GetTrades();
		}

        /// <summary>
        /// Gets the <see cref="Trade"/> object from the current subscription.
        /// </summary>
        /// <param name="siteOrderKey">The site order key of the trade to find.</param>
        /// <returns>Returns the trade associated with the site order key.</returns>
		public Trade GetTrade(string siteOrderKey)
		{
			return m_tradeBook.GetTrade(siteOrderKey);
		}

        /// <summary>
        /// Gets the <see cref="TradeSubscriptionFilter"/> currently applied to this subscription.
        /// </summary>
		public TradeSubscriptionFilter Filter
		{
			get
			{
				return m_tradeBook.Filter;
			}
		}
        /// <summary>
        /// Gets a dictionary of known <see cref="Order"/> objects in the current subscription.
        /// </summary>
        /// <returns>A dictionary of <see cref="Order"/> objects.</returns>
		public IDictionary<string, Order> Orders
		{
			get
			{
				return m_tradeBook.Orders;
			}
		}
        /// <summary>
        /// Gets the buy side order quantity of the trade subscription.
        /// </summary>
		public int BuyWorking
		{
			get
			{
				return m_tradeBook.BuyWorking;
			}
		}
        /// <summary>
        /// Gets the sell side order quantity of the trade subscription.
        /// </summary>
		public int SellWorking
		{
			get
			{
				return m_tradeBook.SellWorking;
			}
		}
        /// <summary>
        /// Gets a dictionary of known <see cref="Fill"/> objects in the current subscription.
        /// </summary>
        /// <returns>A dictionary of <see cref="Fill"/> objects.</returns>
		public IDictionary<string, Fill> Fills
		{
			get
			{
				return m_tradeBook.Fills;
			}
		}
        /// <summary>
        /// Sets the filter to only get trade events for the specified filter of
        /// orders given by the filter.
        /// </summary>
        /// <param name="filter">The filters to apply to the trade subscription.</param>
        /// <returns>The result reported by the tradebook.</returns>
		public bool SetFilter(TradeSubscriptionFilter filter)
		{
			return m_tradeBook.SetFilter(filter);
		}
        /// <summary>
        /// Clears the previously set filter for this particular subscription.
        /// </summary>
        /// <returns>The result reported by the tradebook.</returns>
		public bool ClearFilter()
		{
			return m_tradeBook.ClearFilter();
		}

        /// <summary>
        /// The key is passed on to the tradebook, and the result is whatever the tradebook reports.
        /// </summary>
        internal bool AddSiteOrderKey(string siteOrderKey)
        {
            return m_tradeBook.AddSiteOrderKey(siteOrderKey);
        }

        /// <summary>
        /// Sends the orderProfile to the session.
        /// </summary>
        /// <param name="orderProfile">The order profile to send.</param>
        /// <returns>The result of <see cref="Session.SendOrder"/>.</returns>
        public virtual bool SendOrder(OrderProfileBase orderProfile)
        {
            return SendOrder(orderProfile, false, true);
        }

        /// <summary>
        /// Public callers always get skipRiskManager false and checkTradability true. Only internal
        /// callers can change these two flags.
        /// </summary>
        internal bool SendOrder(OrderProfileBase orderProfile, bool skipRiskManager, bool checkTradability)
        {
            // This subscription is passed to the session only when it tracks its own orders only.
            // Otherwise null is passed and the subscription is not named as the sender.
            return Session.SendOrder(orderProfile, OwnOrdersOnly ? this : null, skipRiskManager, checkTradability, true, true);
        }

        /// <summary>
        /// Sends the provided order profiles to the Session.
        /// </summary>
        /// <param name="orderProfiles">The order profile to send.</param>
        /// <returns>The result of <see cref="Session.SendOrder(IEnumerable{OrderProfileBase})"/>.</returns>
        public virtual bool SendOrder(IEnumerable<OrderProfileBase> orderProfiles)
        {
            return SendOrder(orderProfiles, false, true);
        }

        internal bool SendOrder(IEnumerable<OrderProfileBase> orderProfiles, bool skipRiskManager, bool checkTradability)
        {
            // Same rule as the single-profile overload: the subscription is passed only when
            // OwnOrdersOnly is set.
            return Session.SendOrder(orderProfiles, OwnOrdersOnly ? this : null, skipRiskManager, checkTradability, true, true);
        }

        /// <summary>
        /// Starts the subscription by opening the tradebook.
        /// </summary>
        protected override void StartImpl()
        {
            Log.DoLogDebug_General_114163_tradesub_started(LogId, EnablePNL, m_tradeBook.GetHashCode());
            // Opening the tradebook is what starts the flow of order and fill events to this
            // subscription.
            m_tradeBook.Open();
        }

        /// <summary>
        /// Stops the subscription by closing the tradebook.
        /// </summary>
        protected override void StopImpl()
        {
            Log.DoLogDebug_General_114164_tradesub_stopped(LogId);
            // Closing the tradebook stops further events. The tradebook itself is released only by
            // Dispose.
            m_tradeBook.Close();
        }

        /// <summary>
        /// The base subscription lets every order through. Subclasses narrow this.
        /// </summary>
        internal virtual bool PassFilterInternal( Order order)
        {
            return true;
        }
        /// <summary>
        /// The base subscription lets every fill through. Subclasses narrow this.
        /// </summary>
        internal virtual bool PassFilterInternal( Fill fill)
        {
            return true;
        }

        #region Tradebook Overrides

        /// <summary>
        /// These net position hooks do nothing here and exist for subclasses to override.
        /// </summary>
        internal virtual void RemoveNetPosition(Fill fill)
        {
        }

        internal virtual void AddNetPosition(Fill fill)
        {
        }

        internal virtual void AddNetPosition(IEnumerable<Fill> fills)
        {
        }

        internal virtual void UpdateNetPosition(Fill newfill, Fill oldFill)
        {
        }

        internal virtual void EnablePNLChanged(bool value)
        {
        }
        #endregion Tradebook Overrides

        internal virtual bool AddFillToProfitLossCalculation(Fill fill)
        {
            // Fills on autospreader spread, spread, strategy and aggregator products are left out
            // of profit and loss. Every other product type is included. Subclasses may override
            // this rule.
            if (ProductType.AutospreaderSpread != fill.InstrumentKey.ProductKey.Type &&
                ProductType.Spread != fill.InstrumentKey.ProductKey.Type &&
                ProductType.Strategy != fill.InstrumentKey.ProductKey.Type &&
                ProductType.Aggregator != fill.InstrumentKey.ProductKey.Type)
                return true;

            return false;
        }

        /// <summary>
        /// The base subscription supports only the primary mode. The other Support methods return
        /// false unless a subclass overrides them.
        /// </summary>
        internal virtual bool SupportAsPrimary()
        {
			return true;
		}

        internal virtual bool SupportAsNative()
        {
			return false;
		}

        internal virtual bool SupportAsQtyTimePrice()
        {
			return false;
		}

        internal virtual bool SupportAsTicks()
        {
			return false;
		}

        #region -- Event Handler Items --

        internal void RolloverHandler(RolloverEventArgs e)
        {
            // Rollover and profit-and-loss events are fired through this subscription's
            // dispatcher. The fill list and fill book events below use the overload without a
            // dispatcher.
            EventHelper.Fire(Session, Dispatcher, Rollover, this, e);
        }

        internal void ProfitLossChangedHandler()
        {
            EventHelper.Fire(Session, Dispatcher, ProfitLossChanged, this, new ProfitLossChangedEventArgs(this));
        }

        internal virtual void TradeSubscriptionResetHandler(TradeSubscriptionResetEventArgs e)
        {
            Log.DoLogDebug_General_114182_tradebook_reset(LogId, e.ResetReason.ToText());
            EventHelper.Fire(Session, Dispatcher, TradeSubscriptionReset, this, e);
        }

        internal void FillListStartHandler(FeedConnectionKey feedConnectionKey)
        {
            Log.DoLogDebug_Fills_114170_tradesub_fill_list_start(LogId, feedConnectionKey);
            FillListEventArgs args = new FillListEventArgs(feedConnectionKey);
            EventHelper.Fire(Session, FillListStart, this, args);
        }

        internal void FillListEndHandler(FeedConnectionKey feedConnectionKey)
        {
            Log.DoLogDebug_Fills_114171_tradesub_fill_list_end(LogId, feedConnectionKey);
            FillListEventArgs args = new FillListEventArgs(feedConnectionKey);
            EventHelper.Fire(Session, FillListEnd, this, args);
        }

        internal void FillBookDownloadHandler(List<Fill> fills)
        {
            Log.DoLogDebug_Fills_114172_tradesub_fill_book_download(LogId, fills.Count);

            FillBookDownloadEventArgs args = new FillBookDownloadEventArgs(fills);
            EventHelper.Fire(Session, FillBookDownload, this, args);
        }

        internal void FillAmendedHandler(FillUpdateFlag flag, Fill newFill, Fill oldFill)
        {
            Log.DoLogDebug_Fills_114165_tradesub_fill_amended(LogId, newFill.SiteOrderKey);

            FillAmendedEventArgs args = new FillAmendedEventArgs(flag, newFill, oldFill);
            EventHelper.Fire(Session, FillAmended, this, args);
        }

        internal void FillDeletedHandler(Fill fill)
        {
            Log.DoLogDebug_Fills_114166_tradesub_fill_deleted(LogId, fill.SiteOrderKey);
           
            FillDeletedEventArgs args = new FillDeletedEventArgs(fill);
            EventHelper.Fire(Session, AdminFillDeleted, this, args);
        }

        /// <summary>
        /// Unmatched fills use the same FillRecordAdded event as ordinary fills, so subscribers
        /// cannot tell the two apart by the event alone.
        /// </summary>
        internal void UnmatchedFill(Fill fill)
        {
            Log.DoLogDebug_Fills_114169_tradesub_unmatched_fill(LogId, fill.SiteOrderKey);
            FillAddedEventArgs args = new FillAddedEventArgs(fill);
            EventHelper.Fire(Session, FillRecordAdded, this, args);
        }

        internal void FillAddedHandler(Fill fill)
        {
			// Modification, special, rollover and administrative records are raised as
			// AdminFillAdded. Every other fill goes to FillRecordAdded, so a given fill fires only
			// one of the two events.
			if (fill.OpenClose == OpenClose.ModificationRecord ||
			    fill.OpenClose == OpenClose.SpecialRecord ||
			    fill.OpenClose == OpenClose.RolloverRecord ||
			    fill.OpenClose == OpenClose.Administrative)
			{
			    Log.DoLogDebug_Fills_114167_tradesub_admin_fill_added(LogId, fill.SiteOrderKey);
				FillAddedEventArgs args = new FillAddedEventArgs(fill);
				EventHelper.Fire(Session, AdminFillAdded, this, args);
			}
			else
			{
			    Log.DoLogDebug_Fills_114168_tradesub_fill_record_added(LogId, fill.SiteOrderKey);
                FillAddedEventArgs args = new FillAddedEventArgs(fill);
				EventHelper.Fire(Session, FillRecordAdded, this, args);
			}
        }

        internal virtual void OrderUpdatedHandler(Order newOrder, Order oldOrder, string message)
        {
            Log.DoLogDebug_Orders_114173_tradesub_order_updated(LogId, newOrder.SiteOrderKey, message);

            OrderUpdatedEventArgs args = new OrderUpdatedEventArgs(newOrder, oldOrder, message);
            EventHelper.Fire(Session, OrderUpdated, this, args);
        }

        internal virtual void OrderStatusUnknownHandler(Order order, string message)
        {
            Log.DoLogDebug_Orders_114174_tradesub_order_status_unknown(LogId, order.SiteOrderKey, message);
            OrderStatusUnknownEventArgs args = new OrderStatusUnknownEventArgs(order, message);
            EventHelper.Fire(Session, OrderStatusUnknown, this, args);
        }

        internal virtual void OrderRejectedHandler(Order order, string message)
        {
            Log.DoLogDebug_Orders_114175_tradesub_order_rejected(LogId, order.SiteOrderKey, message);

            OrderRejectedEventArgs args = new OrderRejectedEventArgs(order, message);
            EventHelper.Fire(Session, OrderRejected, this, args);
        }

        internal virtual void OrderBookDownloadHandler(IList<Order> orders)
        {
            Log.DoLogDebug_Orders_114176_tradesub_order_book_download(LogId, orders.Count);
            
            OrderBookDownloadEventArgs args = new OrderBookDownloadEventArgs(orders);
            EventHelper.Fire(Session, OrderBookDownload, this, args);
        }
        
        internal virtual void OrderFilledHandler(Order newOrder, Order oldOrder, Fill fill, FillType fillType, string message)
        {
            // Logged as "F" for a full fill and "P" for any other fill type.
            Log.DoLogDebug_Orders_114181_tradesub_order_filled(LogId, newOrder.SiteOrderKey, fillType == FillType.Full ? "F" : "P", message);

            OrderFilledEventArgs args = new OrderFilledEventArgs(newOrder, oldOrder, fill, fillType, message);
            EventHelper.Fire(Session, OrderFilled, this, args);
        }

        internal virtual void OrderDeletedHandler(Order deletedUpdate, Order oldOrder, string message, bool inCancelReplace)
        {
            Log.DoLogDebug_Orders_114177_tradesub_order_deleted(LogId, deletedUpdate.SiteOrderKey, message, inCancelReplace);

            OrderDeletedEventArgs args = new OrderDeletedEventArgs(deletedUpdate, oldOrder, message, inCancelReplace);
            EventHelper.Fire(Session, OrderDeleted, this, args);
        }

        internal virtual void OrderAddedHandler( Order order, string message, bool inCancelReplace)
        {
            Log.DoLogDebug_Orders_114178_tradesub_order_added(LogId, order.SiteOrderKey, message, inCancelReplace);

            OrderAddedEventArgs args = new OrderAddedEventArgs(order, message, inCancelReplace);
            EventHelper.Fire(Session, OrderAdded, this, args);
        }

        internal virtual void WorkupOwnerUpdatedHandler(Order order, bool isOwner)
        {
            Log.DoLogDebug_Orders_114179_tradesub_order_workup_updated(LogId, order.SiteOrderKey, isOwner);

            WorkupOwnerUpdatedEventArgs args = new WorkupOwnerUpdatedEventArgs(order, isOwner);
            EventHelper.Fire(Session, WorkupOwnerUpdated, this, args);
        }

        internal virtual void OrderTimeoutHandler(Order timedOutOrder)
        {
            Log.DoLogDebug_Orders_114180_tradesub_order_timeout(LogId, timedOutOrder.SiteOrderKey);

            OrderTimeoutEventArgs args = new OrderTimeoutEventArgs(timedOutOrder);
            EventHelper.Fire(Session, OrderTimeout, this, args);
        }

        internal virtual void OnConfirmFillFailed(Fill fill, string message)
        {
            ConfirmFillFailedEventArgs args = new ConfirmFillFailedEventArgs(fill, message);
            EventHelper.Fire(Session, ConfirmFillFailed, this, args);
        }

        /// <summary>
        /// Deletes all the orders in the trade subscription.
        /// </summary>
        /// <returns>Returns true if the delete was sent to the market. Otherwise, returns false.</returns>
		public bool DeleteAll()
		{
			// Bulk actions work on the tradebook's current orders. Which orders are actually sent
			// is decided by PrepareOrderProfiles according to the action.
			return BulkOrderUpdate(m_tradeBook.Orders.Values, OrderAction.Delete);
		}
        /// <summary>
        /// Deletes all orders for the BuySell side in the TradeSubscription.
        /// </summary>
        /// <param name="buySell">The side of orders to delete.</param>
        /// <returns>Returns true if there was nothing to delete or the delete action was sent to the Session. Otherwise, returns false.</returns>
		public bool DeleteBySide(BuySell buySell)
		{
			return DeleteBulkOrderBySide(m_tradeBook.Orders.Values, buySell);
		}
        /// <summary>
        /// Changes the action of all working orders in the Tradebook to hold.
        /// </summary>
        /// <returns>Returns true if the hold was sent to the market. Otherwise, returns false.</returns>
		public bool HoldAll()
		{
			return BulkOrderUpdate(m_tradeBook.Orders.Values, OrderAction.Hold);
		}
        /// <summary>
        /// Changes the action of all orders on hold in the Tradebook to Working.
        /// </summary>
        /// <returns>Returns true if the change was sent to the market. Otherwise, returns false.</returns>
		public bool RemoveAllFromHold()
		{
			return BulkOrderUpdate(m_tradeBook.Orders.Values, OrderAction.Resubmit);
		}
        /// <summary>
        /// Sends an inquire to all orders in the TradeSubscription.
        /// </summary>
        /// <returns>Returns true if the inquire was sent to the market. Otherwise, returns false.</returns>
		public bool InquireAll()
		{
			return BulkOrderUpdate(m_tradeBook.Orders.Values, OrderAction.Inquire);
		}

        /// <summary>
        /// Sends the prepared profiles as a single batch through the session. The result is
        /// whatever Session.SendOrder reports for the whole batch. An empty list is still passed on
        /// to the session.
        /// </summary>
        private bool BulkOrderUpdate(IEnumerable<Order> orders, OrderAction orderAction)
		{
			var allOrdersWereSent = Session.SendOrder(PrepareOrderProfiles(orders, orderAction));
			return allOrdersWereSent;
		}

        /// <summary>
        /// Collects the orders on one side only. When no order matches, the session is never called
        /// and the method reports success.
        /// </summary>
        private bool DeleteBulkOrderBySide(IEnumerable<Order> ordersBook, BuySell buySell )
        {
            var tempOrderList = new List<Order>();
 
            foreach ( var order in ordersBook )
            {
                if (order.BuySell == buySell)
                {
                    tempOrderList.Add(order);
                }
            }

            // When the list is empty the send is skipped on purpose, so "nothing to delete" counts
            // as true, as documented on DeleteBySide.
            if ( tempOrderList.Count > 0 )
            {
                return BulkOrderUpdate(tempOrderList, OrderAction.Delete);
            }

            return true;
        }

		private List<OrderProfileBase> PrepareOrderProfiles(IEnumerable<Order> orders, OrderAction orderAction)
		{
			// Synthetic orders are keyed by site order key so that the same synthetic order met
			// twice in the input produces only one profile, and so that leg orders can be matched
			// to their parent by SyntheticOrderKey.
			var syntheticOrders = new Dictionary<string, Order>();
			var regularOrdersList = new List<OrderProfileBase>();
			var regularOrdersListRaw = new List<Order>();
			// Holds the SyntheticOrderKey of every hedge leg met during a Delete. The matching
			// synthetic profile is then flagged to force hedge deletion further down.
			var allHedgeOrdersToCancel = new HashSet<string>();

			foreach (var order in orders)
			{
                #region --- ignore orders and continue to next ---
                // Position reserve orders never take part in a bulk action, whatever the action.
                if (order.IsPositionReserveOrder)
                    continue;

                // For Hold, orders already on hold are skipped, as are child, aggregator and
                // staged descendant orders. Only orders that can be put on hold on their own are
                // included.
                if (orderAction == OrderAction.Hold &&
                    (order.IsOnHold || order.Category == OrderCategory.Child || order.Category == OrderCategory.Aggregator || order.IsStagedDescendant))
                    continue;

                // Resubmit only applies to orders currently on hold. Any order that is not on hold
                // is left untouched.
                if (orderAction == OrderAction.Resubmit && !order.IsOnHold)
                    continue;

                // Aggregator and child orders are excluded from both Hold and Resubmit. For Hold
                // this repeats the check above, so removing either check still leaves them
                // excluded.
                if ((orderAction == OrderAction.Hold || orderAction == OrderAction.Resubmit) &&
                    (order.Category == OrderCategory.Aggregator || order.Category == OrderCategory.Child))
                    continue;
                #endregion //---------------------------------------

                // Synthetic orders are collected apart from regular orders. They are added after
                // the regular ones so that their legs can be dropped first when the synthetic
                // parent is also in the batch.
                if (order is SyntheticOrder)
				{
					if (!syntheticOrders.ContainsKey(order.SiteOrderKey))
					{
						syntheticOrders.Add(order.SiteOrderKey, order);
					}
				}
				else
				{
					// Only a Delete records hedge legs. For Hold, Resubmit or Inquire the
					// ForceDeleteHedges flag is never set.
					if (orderAction == OrderAction.Delete)
					{
						// A hedge leg is recorded even if its leg profile is skipped later,
						// because it tells the synthetic parent to delete its hedges as well.
						var autoSpreaderOrder = order as AutospreaderLegOrder;
						if (null != autoSpreaderOrder && autoSpreaderOrder.IsHedge)
							allHedgeOrdersToCancel.Add(order.SyntheticOrderKey);
					}

               regularOrdersListRaw.Add(order);
				}
			}

         // Leg filtering is needed only when at least one synthetic order is in the batch. With
         // none, every regular order is sent as it is.
         bool skipAutospreaderLegs = syntheticOrders.Count > 0;
			foreach (var regularOrder in regularOrdersListRaw)
			{
				// A parent, child or future order whose synthetic parent is also being sent is
				// dropped. The synthetic profile acts for it, so the leg does not receive the same
				// action twice. Legs whose synthetic parent is not in the batch are still sent on
				// their own.
				if (skipAutospreaderLegs == true &&
                (regularOrder.Category == OrderCategory.Parent || 
                 regularOrder.Category == OrderCategory.Child ||
                 regularOrder.Category == OrderCategory.Future) &&
					 syntheticOrders.ContainsKey(regularOrder.SyntheticOrderKey))
				{
					continue;
				}

				// Every order must belong to this subscription's session, because the whole batch
				// is sent through that single session. One mismatched order throws, and then
				// nothing is sent.
				if (Session != regularOrder.Session)
				{
					throw new InvalidOperationException("The Session for all of the orders needs to be the same.");
				}
				
				// Each order produces a fresh profile. Only its Action is overwritten, and the
				// other fields are kept as the order reports them.
				var opr = regularOrder.GetOrderProfile();
				opr.Action = orderAction;
				regularOrdersList.Add(opr);
			}

			// Synthetic profiles are appended after all regular profiles. The returned list is
			// therefore ordered: regular orders first, synthetic orders last.
			foreach (var syntheticOrder in syntheticOrders.Values)
			{
				if (Session != syntheticOrder.Session)
				{
					throw new InvalidOperationException("The Session for all of the orders needs to be the same.");
				}
				
				var op = syntheticOrder.GetOrderProfile();
				op.Action = orderAction;
				// The flag is set only when a hedge leg of this synthetic order appeared in the
				// same Delete batch. For example, if hedge leg L with SyntheticOrderKey "S" is in
				// the batch, then S's profile gets ForceDeleteHedges = true.
				if (allHedgeOrdersToCancel.Contains(syntheticOrder.SiteOrderKey))
				{
					// If the profile is not an autospreader synthetic profile, the flag is
					// silently not applied.
					var syntheticOp = op as AutospreaderSyntheticOrderProfile;
					if (null != syntheticOp)
						syntheticOp.ForceDeleteHedges = true;
				}

				regularOrdersList.Add(op);
			}
			return regularOrdersList;
		}

		private static bool HasRightOrderAction(OrderProfileBase op)
		{
			return op.Action == OrderAction.Add || op.Action == OrderAction.Change;
		}
        
        #endregion



        /// <summary>
        /// Both send notifications are forwarded to the tradebook, which can track orders sent
        /// through this subscription.
        /// </summary>
        void ISendOrderBeforeAfterNotify.BeforeSendOrder(SendOrderEventArgs e)
        {
            m_tradeBook.BeforeSendOrder(e);
        }

        void ISendOrderBeforeAfterNotify.AfterSendOrder(SendOrderEventArgs e)
        {
            m_tradeBook.AfterSendOrder(e);
        }

    }
}
