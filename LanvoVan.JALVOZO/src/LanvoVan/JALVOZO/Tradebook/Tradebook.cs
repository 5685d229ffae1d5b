/*
 * Keeps the orders and fills of one trade subscription, along with working-quantity totals,
 * profit/loss, and optional trade tracking, and forwards each change to that TradeSubscription.
 * The events come from one of two sources. In own-orders mode, an order subscription and a fill
 * subscription are narrowed to chosen site order keys. Otherwise, a shared
 * NoneFilteredOrderFillTracker is used. Every event passes through PassFilter, then through a
 * shared Process method that updates the local dictionaries, then the accumulator and net
 * positions, then m_trades, and finally calls the matching handler. The constructor only builds
 * the source. Nothing is delivered until Open, and TrackTrades and a non-null filter can only be
 * set before Open.
 */
using System;
using System.Collections.Generic;
using LanvoVan.JALVOZO.Tradebook.Deprecated;

namespace LanvoVan.JALVOZO.Tradebook
{
    /// <summary>
    /// Both observer interfaces have explicit implementations that delegate to the same private
    /// handlers, so either event source drives identical bookkeeping.
    /// </summary>
    internal class Tradebook : INoneFilterOrderFillTrackerObserver, IDisposable,
        IFillSubscriptionObserver, IOrderSubscriptionObserver, IProfitLoss
    {
        /// <summary>
        /// Orders that passed the filter, keyed by SiteOrderKey. An entry is removed on a full fill
        /// or a delete, and replaced on an update or partial fill.
        /// </summary>
        private readonly Dictionary<String, Order> m_orders = new Dictionary<string, Order>();
        /// <summary>
        /// Fills that passed the filter, keyed by FillKey. This dictionary is kept whether or not
        /// P&amp;L or trade tracking is on, which lets SetEnablePNL and SetTrackTrades rebuild from
        /// it later.
        /// </summary>
        private readonly Dictionary<String, Fill> m_fills = new Dictionary<string, Fill>();
        /// <summary>
        /// Keys requested through AddSiteOrderKey before Open. Open applies them to both
        /// subscriptions and then clears the set. Because it is a set, a key added twice is applied
        /// once.
        /// </summary>
        private readonly HashSet<string> m_pendingAddSiteOrderKeys = new HashSet<string>();
        /// <summary>
        /// Null means no user filter, so anything accepted by the trade subscription's own check
        /// passes.
        /// </summary>
        private TradeSubscriptionFilter m_filter;
        
        /// <summary>
        /// These adapters are what Orders and Fills return, rather than the backing dictionaries
        /// themselves.
        /// </summary>
        private readonly DictionaryAdapter<String, Order> m_readOnlyOrders;
        private readonly DictionaryAdapter<String, Fill> m_readOnlyFills;

        /// <summary>
        /// Only one source exists per instance: the two subscriptions in own-orders mode, or the
        /// tracker otherwise. The unused fields stay null, and Close checks each one for null.
        /// </summary>
        private OrdersSubscription m_orderSubscription;
        private InternalFillsSubscription m_fillSubscription;
        private NoneFilteredOrderFillTracker m_noneFilteredOrderFillTracker;

        /// <summary>
        /// Set by Open and cleared by Close. It decides whether site order keys are queued or
        /// applied at once, whether ResetTradebook does anything, and whether SetTrackTrades and
        /// SetFilter throw.
        /// </summary>
        private bool m_opened;
        private OpenProfitLossMode m_openProfitLossMode;
        private ProfitLossCalculationType m_calculationType;
        /// <summary>
        /// Fed only while m_enableTrackTrades is true, and rebuilt from the dictionaries when
        /// tracking is switched on.
        /// </summary>
        private TradesCollection m_trades = new TradesCollection();
        /// <summary>
        /// Created with this Tradebook as its IProfitLoss, so it asks back through the SupportAs
        /// methods and reports changes through ProfitLossChanged.
        /// </summary>
        private ProfitLossAccumulator m_profitLossAccumulator;
        private Dispatcher m_dispatcher;
        private bool m_enablePNLCalculation;
        private bool m_ownOrdersOnly;
        private bool m_enableTrackTrades;
        private bool m_includePositionReserve;
        private bool m_disposed;
        private TradeSubscription m_tradeSubscription;
        private Session m_session;
        /// <summary>
        /// Running working quantity of tracked orders, one total per side. It changes only by
        /// deltas in UpdateWorkingOrderTotals and is zeroed in ResetTradebook.
        /// </summary>
        private int m_buyWorking;
        private int m_sellWorking;

        /// <summary>
        /// Stores the settings, builds the adapters, then creates the event source. No events are
        /// received until Open is called.
        /// </summary>
        internal Tradebook(Session session, Dispatcher dispatcher, bool enablePNLCalculation, bool ownOrdersOnly, bool enableTrackTrades, bool includePositionReserve, TradeSubscription tradeSubscription)
        {
            m_session = session;
            m_dispatcher = dispatcher;
            m_enablePNLCalculation = enablePNLCalculation;
            m_ownOrdersOnly = ownOrdersOnly;
            m_enableTrackTrades = enableTrackTrades;
            m_includePositionReserve = includePositionReserve;
            m_tradeSubscription = tradeSubscription;
            m_readOnlyOrders = new DictionaryAdapter<String, Order>(m_orders, true);
            m_readOnlyFills = new DictionaryAdapter<string, Fill>(m_fills, true);
            InitializeTradebook();
        }

        /// <summary>
        /// The finalizer shares the same guarded path as Dispose, so Close runs at most once.
        /// </summary>
        ~Tradebook()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// m_disposed is set only after Close returns, and it blocks any later call from closing
        /// again.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!m_disposed)
            {
                Close();
                m_disposed = true;
            }
        }

        /// <summary>
        /// Own-orders mode creates dedicated order and fill subscriptions with this instance as
        /// observer. The other mode takes the tracker tied to the calling thread and session, so
        /// the result depends on the constructing thread. The accumulator is created in both modes.
        /// </summary>
        private void InitializeTradebook()
        {

            if (m_ownOrdersOnly)
            {
                m_orderSubscription = new OrdersSubscription(this, m_session, m_dispatcher, true, false, false);
                m_fillSubscription = new InternalFillsSubscription(this, m_session, m_dispatcher, true, false);
            }
            else
            {
                m_noneFilteredOrderFillTracker = NoneFilteredOrderFillTracker.GetTrackerForCurrentThread(m_session);
            }
            m_profitLossAccumulator = new ProfitLossAccumulator(this);
        }

        /// <summary>
        /// Returns false and records nothing unless in own-orders mode. Before Open the key is
        /// queued, because the subscriptions have not started yet. After Open it is added straight
        /// to both subscriptions.
        /// </summary>
        public bool AddSiteOrderKey(String siteOrderKey)
        {
            // only available in single order mode
            if (m_ownOrdersOnly)
            {
                if (!m_opened)
                {
                    m_pendingAddSiteOrderKeys.Add(siteOrderKey);
                }
                else
                {
                    // The key goes to both subscriptions so that its fills and its order events
                    // both arrive.
                    m_fillSubscription.AddSOKFilter(siteOrderKey);
                    m_orderSubscription.AddSOKFilter(siteOrderKey);
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        #region Tradebook Properties

        /// <summary>
        /// The setter goes through SetEnablePNL, which clears and rebuilds the accumulator when the
        /// value changes.
        /// </summary>
        internal bool EnablePNL
        {
            get
            {
                return m_enablePNLCalculation;
            }
            set
            {
                SetEnablePNL(value);
            }
        }

        internal bool OwnOrdersOnly
        {
            get
            {
                return m_ownOrdersOnly;
            }
        }

        /// <summary>
        /// The setter throws once Open has run, even if the value would not change.
        /// </summary>
        internal bool TrackTrade
        {
            get
            {
                return m_enableTrackTrades;
            }
            set
            {
                SetTrackTrades(value);
            }
        }

        /// <summary>
        /// Changing this alters which orders pass PassFilter, so an opened book is reset and
        /// refilled.
        /// </summary>
        internal bool IncludePositionReserve
        {
            get
            {
                return m_includePositionReserve;
            }
            set
            {
                SetPositionReserve(value);
            }
        }

        internal OpenProfitLossMode OpenProfitLossMode
        {
            get
            {
                return m_openProfitLossMode;
            }
        }

        internal ProfitLossCalculationType CalculationType
        {
            get
            {
                return m_calculationType;
            }
            set
            {
                SetCalculationType(value);
            }
        }

        /// <summary>
        /// Example: a buy order arrives with 10 working, so the total becomes 10. A partial fill
        /// leaves 6 working, so the total becomes 6.
        /// </summary>
        public int BuyWorking
        {
            get
            {
                return m_buyWorking;
            }
        }

        public int SellWorking
        {
            get
            {
                return m_sellWorking;
            }
        }

        /// <summary>
        /// This and the three getters below throw InvalidOperationException while P&amp;L
        /// calculation is disabled, instead of reading the accumulator.
        /// </summary>
        internal ProfitLossValue ProfitLoss
        {
            get
            {
                if (!m_enablePNLCalculation)
                    throw new InvalidOperationException("ProfitLoss calculation not enabled.  To enable ProfitLoss calculation, set EnablePNL property to true.");

                return m_profitLossAccumulator.ProfitLoss;
            }
        }

        internal ProfitLossValue OpenProfitLoss
        {
            get
            {
                if (!m_enablePNLCalculation)
                    throw new InvalidOperationException("ProfitLoss calculation not enabled.  To enable ProfitLoss calculation, set EnablePNL property to true.");

                return m_profitLossAccumulator.OpenProfitLoss;
            }
        }

        internal ProfitLossValue RealizedProfitLoss
        {
            get
            {
                if (!m_enablePNLCalculation)
                    throw new InvalidOperationException("ProfitLoss calculation not enabled.  To enable ProfitLoss calculation, set EnablePNL property to true.");

                return m_profitLossAccumulator.RealizedProfitLoss;
            }
        }

        public ProfitLossStatistics ProfitLossStatistics
        {
            get
            {
                if (!m_enablePNLCalculation)
                    throw new InvalidOperationException("ProfitLoss calculation not enabled.  To enable ProfitLoss calculation, set EnablePNL property to true.");

                return m_profitLossAccumulator.ProfitLossStats;
            }
        }

        #endregion

        #region Tradebook Public Methods
        
        /// <summary>
        /// Calling Open a second time does nothing. In own-orders mode both subscriptions are
        /// started, and the queued keys are applied after Start and then discarded. In the other
        /// mode this instance registers with the shared tracker.
        /// </summary>
        internal void Open()
        {
            if (!m_opened)
            {
                m_opened = true;
                if (m_ownOrdersOnly)
                {
                    m_orderSubscription.Start();
                    m_fillSubscription.Start();
                    foreach (var sok in m_pendingAddSiteOrderKeys)
                    {
                        m_fillSubscription.AddSOKFilter(sok);
                        m_orderSubscription.AddSOKFilter(sok);
                    }
                    m_pendingAddSiteOrderKeys.Clear();
                }
                else
                {
                    // Close removes this registration again.
                    m_noneFilteredOrderFillTracker.AddObserver(this);
                }                
            }
        }

        /// <summary>
        /// The accumulator learns which P&amp;L forms to compute through these methods, and each
        /// answer comes from the trade subscription.
        /// </summary>
        bool IProfitLoss.SupportAsPrimary()
        {
            return m_tradeSubscription.SupportAsPrimary();
        }

        bool IProfitLoss.SupportAsNative()
        {
            return m_tradeSubscription.SupportAsNative();
        }

        bool IProfitLoss.SupportAsQtyTimePrice()
        {
            return m_tradeSubscription.SupportAsQtyTimePrice();
        }

        bool IProfitLoss.SupportAsTicks()
        {
            return m_tradeSubscription.SupportAsTicks();
        }

        /// <summary>
        /// The accumulator's change notification is passed on to the trade subscription's handler
        /// unchanged.
        /// </summary>
        void IProfitLoss.ProfitLossChanged()
        {
            m_tradeSubscription.ProfitLossChangedHandler();
        }

        /// <summary>
        /// Disposes whichever source exists, unregisters from the tracker, disposes the accumulator
        /// and clears m_opened. The local orders, fills and totals are not cleared here.
        /// </summary>
        internal void Close()
        {
            if (m_orderSubscription != null)
            {
                m_orderSubscription.Dispose();
            }
            if (m_fillSubscription != null)
            {
                m_fillSubscription.Dispose();
            }
            if (m_noneFilteredOrderFillTracker != null)
            {
                m_noneFilteredOrderFillTracker.RemoveObserver(this);
            }
            if (m_profitLossAccumulator != null)
            {
                m_profitLossAccumulator.Dispose();
            }
            m_opened = false;
        }
        #endregion

        #region private methods
        /// <summary>
        /// Each disposed fill that passes the filter has its effects undone in the reverse of how
        /// it was added: accumulator, net position, trades, then m_fills. The rollover event
        /// carries only those fills and is raised even when the list is empty.
        /// </summary>
        private void DeleteFillsAndFireRolloverEvent(FeedConnectionKey feedConnectionKey, int sessionId, IList<Fill> disposedFills)
        {
            List<Fill> fills = new List<Fill>();

            foreach (var disposedFill in disposedFills)
            {
                if (PassFilter(disposedFill))
                {
                    if (m_enablePNLCalculation)
                    {
                        // Removal uses the same AddFillToProfitLossCalculation test as addition,
                        // so only fills that were counted are taken out. The net position is
                        // removed for every passing fill, matching ProcessFillAdded.
                        if (m_tradeSubscription.AddFillToProfitLossCalculation(disposedFill))
                        {
                            m_profitLossAccumulator.Remove(disposedFill);
                        }
                        m_tradeSubscription.RemoveNetPosition(disposedFill);
                    }
                    if (m_enableTrackTrades)
                    {
                        m_trades.Rollover(disposedFill);
                    }

                    m_fills.Remove(disposedFill.FillKey);
                    fills.Add(disposedFill);
                }
            }

            RolloverEventArgs eventArgs = new RolloverEventArgs(feedConnectionKey, sessionId, fills);
            m_tradeSubscription.RolloverHandler(eventArgs);
        }

        /// <summary>
        /// Replays every stored order and then every stored fill into m_trades. It is used after
        /// m_trades has been cleared.
        /// </summary>
        private void RecalculateTrades()
        {
            foreach (var o in m_orders.Values)
            {
                m_trades.OrderAdded(o);
            }
            foreach (var f in m_fills.Values)
            {
                m_trades.FillAdded(f);
            }
        }

        /// <summary>
        /// Re-adds each stored fill that qualifies for P&amp;L. Net positions are not touched here.
        /// </summary>
        private void RecalculateProfitLoss()
        {
            foreach (var fill in m_fills.Values)
            {
                if (m_tradeSubscription.AddFillToProfitLossCalculation(fill))
                {
                    m_profitLossAccumulator.Add(fill);
                }
            }
        }

        /// <summary>
        /// Does nothing unless opened. State is cleared before the reset notification and before
        /// the sources are reset, so anything they deliver afterwards starts from empty collections
        /// and zero totals.
        /// </summary>
        private void ResetTradebook(TradeSubscriptionResetEventArgs.TradeSubscriptionResetReason reason)
        {
            if (m_opened)
            {
                m_orders.Clear();
                m_fills.Clear();
                m_profitLossAccumulator.Clear();
                m_trades.Clear();
                m_buyWorking = 0;
                m_sellWorking = 0;

                m_tradeSubscription.TradeSubscriptionResetHandler(new TradeSubscriptionResetEventArgs(reason));

                if (m_ownOrdersOnly)
                {
                    m_orderSubscription.Reset();
                    m_fillSubscription.Reset();
                }
                else
                {
                    // The tracker reset receives this observer, and only its resets are requested.
                    if (m_noneFilteredOrderFillTracker != null)
                        m_noneFilteredOrderFillTracker.Reset(this);
                }
            }
        }

        /// <summary>
        /// Acts only when the value changes. Enabling clears the accumulator and replays the stored
        /// fills. Disabling clears it and raises ProfitLossChangedHandler so listeners see the
        /// change.
        /// </summary>
        private void SetEnablePNL(bool value)
        {
            if (m_enablePNLCalculation != value)
            {
                m_enablePNLCalculation = value;
                m_profitLossAccumulator.Clear();
                m_tradeSubscription.EnablePNLChanged(value);
                if (m_enablePNLCalculation)
                {
                    RecalculateProfitLoss();
                }
                else
                {
                    m_tradeSubscription.ProfitLossChangedHandler();
                }
            }
        }

        /// <summary>
        /// The opened check comes before the equality check, so after Open any assignment throws.
        /// Enabling replays m_orders and m_fills. Disabling just empties m_trades.
        /// </summary>
        private void SetTrackTrades(bool value)
        {
            if (m_opened)
            {
                throw new InvalidOperationException("Cannot enable TrackTrades once TradeSubscription has been started");
            }
            if (m_enableTrackTrades != value)
            {
                m_enableTrackTrades = value;
                m_trades.Clear();
                if (m_enableTrackTrades)
                {
                    RecalculateTrades();
                }
            }
        }

        /// <summary>
        /// ResetTradebook is a no-op before Open. Before Open, the new value simply affects the
        /// orders that arrive later.
        /// </summary>
        private void SetPositionReserve(bool value)
        {
            if (m_includePositionReserve != value)
            {
                m_includePositionReserve = value;            
                ResetTradebook(TradeSubscriptionResetEventArgs.TradeSubscriptionResetReason.PositionReserveStatusChanged);
            }
        }

        /// <summary>
        /// Pushes the value to the accumulator before caching it. No recalculation is triggered
        /// from here.
        /// </summary>
        private void SetCalculationType(ProfitLossCalculationType value)
        {
            m_profitLossAccumulator.CalculationType = value;
            m_calculationType = value;
        }

        private void SetOpenProfitLossMode(OpenProfitLossMode value)
        {            
            m_profitLossAccumulator.OpenProfitLossMode = value;
            m_openProfitLossMode = value;
        }

        #endregion

        #region TradeHistory interface

        /// <summary>
        /// Returns a clone, so callers cannot change the stored filter. Returns null when no filter
        /// is set.
        /// </summary>
        internal TradeSubscriptionFilter Filter
        {
            get
            {
                if (m_filter != null)
                {
                    return m_filter.Clone();
                }
                else
                {
                    return null;
                }
            }
        }

        internal IDictionary<string, Order> Orders
        {
            get
            {
                return m_readOnlyOrders;
            }
        }

        internal IDictionary<string, Fill> Fills
        {
            get
            {
                return m_readOnlyFills;
            }
        }

        internal IDictionary<string, Trade> GetTrades()
        {
            return m_trades.GetTrades();
        }

        internal Trade GetTrade(string siteOrderKey)
        {
            return m_trades.GetTrade(siteOrderKey);
        }

        /// <summary>
        /// Trace of the cases. Null with a filter set: success, m_filter becomes null. Null with no
        /// filter: returns false and stores nothing. Non-null after Open: throws. Non-null before
        /// Open: stored unless it is a compound filter that fails Validate, in which case false is
        /// returned and the old filter is kept.
        /// </summary>
        internal bool SetFilter(TradeSubscriptionFilter filter)
        {
            bool success = true;
            if (filter == null)
            {
                if (m_filter != null)
                {
                    // The presence of a defined m_filter indicates that the tradeSubscription
                    // has been filtered before.  Since a 'remove filter' (user cleared the filter)
                    // action has been performed, we require a reset of the tradebook.
                    success = true;
                }
                else
                {
                    // Since the TradeSubscription has never been filtered and the user is attempting
                    // to clear the nonexistent filter, its a no-op
                    success = false;
                }
            }
            else
            {
                if (m_opened)
                {
                    // Since the TradeSubscription is already started, the SetFilter method 
                    // would effectively clear any existing filter and set the new one for which
                    // it requires a reset.
                    throw new InvalidOperationException("Cannot set the filter once TradeSubscription has been started");
                }

                // Only compound filters are validated. Any other filter type is accepted as-is.
                TradeSubscriptionCompoundFilter filterToValidate = filter as TradeSubscriptionCompoundFilter;
                if (filterToValidate != null)
                {
                    // If filter is a compound filter, validate the compound filter
                    if (!filterToValidate.Validate())
                    {
                        success = false;
                    }
                }
            }

            if (success)
            {
                m_filter = filter;
            }

            // A non-null filter throws when opened, so this reset is reached only through the null
            // path. That path resets even when false is returned.
            if (m_opened)
            {
                ResetTradebook(TradeSubscriptionResetEventArgs.TradeSubscriptionResetReason.FilterRemoved);
            }

            return success;
        }

        /// <summary>
        /// Unlike SetFilter(null), this returns false and skips the reset when no filter is set.
        /// When the book is not opened, the reset does nothing.
        /// </summary>
        internal bool ClearFilter()
        {
            if (m_filter != null)
            {
                m_filter = null;
                ResetTradebook(TradeSubscriptionResetEventArgs.TradeSubscriptionResetReason.FilterRemoved);
                return true;
            }
            return false;
        }

        #endregion

        #region IOrderFillsSubscriptionObserver

        /// <summary>
        /// Both sources route rollovers through the same removal path.
        /// </summary>
        void IFillSubscriptionObserver.OnRollover(FeedConnectionKey feedConnectionKey, int sessionId, IList<Fill> disposedFills)
        {
            DeleteFillsAndFireRolloverEvent(feedConnectionKey, sessionId, disposedFills);
        }

        void INoneFilterOrderFillTrackerObserver.OnRollover(FeedConnectionKey feedConnectionKey, int sessionId, IList<Fill> disposedFills)
        {
            DeleteFillsAndFireRolloverEvent(feedConnectionKey, sessionId, disposedFills);
        }

        /// <summary>
        /// List start and end markers are forwarded without filtering or state changes.
        /// </summary>
        private void OnFillListStartedHandler(FeedConnectionKey feedConnectionKey)
        {
            m_tradeSubscription.FillListStartHandler(feedConnectionKey);
        }

        void INoneFilterOrderFillTrackerObserver.OnFillListStart(FeedConnectionKey feedConnectionKey)
        {
            OnFillListStartedHandler(feedConnectionKey);
        }

        void IFillSubscriptionObserver.OnFillListStart(FeedConnectionKey feedConnectionKey)
        {
            OnFillListStartedHandler(feedConnectionKey);
        }

        private void OnFillListEndedHandler(FeedConnectionKey feedConnectionKey)
        {
            m_tradeSubscription.FillListEndHandler(feedConnectionKey);
        }

        void INoneFilterOrderFillTrackerObserver.OnFillListEnd(FeedConnectionKey feedConnectionKey)
        {
            OnFillListEndedHandler(feedConnectionKey);
        }

        void IFillSubscriptionObserver.OnFillListEnd(FeedConnectionKey feedConnectionKey)
        {
            OnFillListEndedHandler(feedConnectionKey);
        }

        internal virtual bool PassFilterInternal(Order order)
        {
            return true;
        }

        /// <summary>
        /// Checks run in three stages. A position reserve order is rejected outright while reserves
        /// are excluded. Next comes the trade subscription's own check, then the user filter if one
        /// is set. Example: with m_includePositionReserve false, a reserve order fails whatever the
        /// filter says.
        /// </summary>
        private bool PassFilter(Order order)
        {
            if (!m_includePositionReserve && order.IsPositionReserveOrder)
            {
                return false;
            }
            else
            {
                bool pass = false;
                if (m_tradeSubscription.PassFilterInternal(order))
                {
                    if (m_filter == null)
                    {
                        pass = true;
                    }
                    else
                    {
                        pass = m_filter.PassFilter(order);
                    }
                }

                return pass;
            }
    }

        /// <summary>
        /// Fills skip the position reserve check. Only the trade subscription check and the
        /// optional user filter apply.
        /// </summary>
        private bool PassFilter(Fill fill)
        {
            bool pass = false;

            if (m_tradeSubscription.PassFilterInternal(fill))
            {
                if (m_filter == null)
                {
                    pass = true;
                }
                else
                {
                    pass = m_filter.PassFilter(fill);
                }
            }

            return pass;
        }

        /// <summary>
        /// Stores every passing fill, then feeds P&amp;L in per-instrument batches. Example: fills
        /// a1 and a2 on instrument A qualify and fill b does not. The accumulator gets [a1,a2] once
        /// and AddNetPosition gets that list. b gets a single AddNetPosition call. No handler is
        /// called when nothing passes.
        /// </summary>
        private void ProcessFillBookDownload(ICollection<Fill> fills)
        {
            List<Fill> filteredFills = new List<Fill>();

            foreach (var fill in fills)
            {
                if (PassFilter(fill))
                {
                    filteredFills.Add(fill);
                    m_fills[fill.FillKey] = fill;                    
                }
            }
            if (filteredFills.Count > 0)
            {
                if (m_enablePNLCalculation)
                {
                    // Qualifying fills are grouped here so that each instrument reaches the
                    // accumulator and net position as one list.
                    Dictionary<InstrumentKey, List<Fill>> instruments = new Dictionary<InstrumentKey, List<Fill>>();
                    foreach (var fill in filteredFills)
                    {
                        if (m_tradeSubscription.AddFillToProfitLossCalculation(fill))
                        {
                            if (instruments.ContainsKey(fill.InstrumentKey))
                            {
                                instruments[fill.InstrumentKey].Add(fill);
                            }
                            else
                            {
                                List<Fill> temp = new List<Fill>();
                                temp.Add(fill);
                                instruments[fill.InstrumentKey] = temp;
                            }
                        }
                        else
                        {
                            m_tradeSubscription.AddNetPosition(fill);
                        }
                    }
                    foreach (var i in instruments)
                    {
                        m_profitLossAccumulator.Add(i.Value);
                        m_tradeSubscription.AddNetPosition(i.Value);
                    }
                }
                if (m_enableTrackTrades)
                {
                    foreach (var fill in filteredFills)
                    {
                        m_trades.FillAdded(fill);
                    }
                }
                if (filteredFills.Count > 0)
                {
                    m_tradeSubscription.FillBookDownloadHandler(filteredFills);
                }
            }
        }

        /// <summary>
        /// A fills snapshot after a tracker reset is treated exactly like a fill book download.
        /// </summary>
        void INoneFilterOrderFillTrackerObserver.OnOrderFillTrackerResetFillsSnapshot(ICollection<Fill> fills)
        {
            ProcessFillBookDownload(fills);
        }

        void IFillSubscriptionObserver.OnFillBookDownload(IList<Fill> fills)
        {
            ProcessFillBookDownload(fills);
        }

        void INoneFilterOrderFillTrackerObserver.OnFillBookDownload(IList<Fill> fills)
        {
            ProcessFillBookDownload(fills);
        }

        /// <summary>
        /// Fills that fail the filter were never stored, so their deletion is ignored.
        /// </summary>
        private void FillDeletedHandler(Fill fill)
        {
            if (PassFilter(fill))
            {
                ProcessFillDeleted(fill);
            }
        }

        void IFillSubscriptionObserver.OnFillDeleted(Fill fill)
        {
            FillDeletedHandler(fill);
        }

        void INoneFilterOrderFillTrackerObserver.OnFillDeleted(Fill fill)
        {
            FillDeletedHandler(fill);
        }

        /// <summary>
        /// The outcome depends on both versions. Both pass: an amendment. Only the old one passes:
        /// a delete of the old fill. Only the new one passes: an add of the new fill. Neither
        /// passes: ignored. An amendment that moves a fill across the filter therefore keeps the
        /// book consistent.
        /// </summary>
        private void FillAmendedHandler(FillUpdateFlag flag, Fill newFill, Fill oldFill)
        {
            bool oldFillPassFilter = PassFilter(oldFill);
            bool newFillPassFilter = PassFilter(newFill);

            if (oldFillPassFilter)
            {
                if (newFillPassFilter)
                {
                    ProcessFillAmended(flag, newFill, oldFill);
                }
                else
                {
                    ProcessFillDeleted(oldFill);
                }
            }
            else
            {
                if (newFillPassFilter)
                {
                    ProcessFillAdded(newFill);
                }
            }
        }

        void INoneFilterOrderFillTrackerObserver.OnFillAmended(FillUpdateFlag flag, Fill newFill, Fill oldFill)
        {
            FillAmendedHandler(flag, newFill, oldFill);
        }

        void IFillSubscriptionObserver.OnFillAmended(FillUpdateFlag flag, Fill newFill, Fill oldFill)
        {
            FillAmendedHandler(flag, newFill, oldFill);
        }

        /// <summary>
        /// A confirmation failure changes no local state. It is forwarded only for fills that pass
        /// the filter.
        /// </summary>
        void IFillSubscriptionObserver.OnConfirmFillFailed(Fill fill, String message)
        {
            if (PassFilter(fill))
            {
                m_tradeSubscription.OnConfirmFillFailed(fill, message);
            }
        }

        void INoneFilterOrderFillTrackerObserver.OnUnmatchedFill(Fill fill)
        {
            if (PassFilter(fill))
            {
                ProcessUnmatchedFill(fill);
            }
        }

        void IOrderSubscriptionObserver.UnmatchedFill(Fill fill)
        {
            if (PassFilter(fill))
            {
                ProcessUnmatchedFill(fill);
            }
        }

        /// <summary>
        /// The stored entry is replaced under the new fill's key. The accumulator and net position
        /// receive both versions so they can apply the difference.
        /// </summary>
        private void ProcessFillAmended(FillUpdateFlag flag, Fill newFill, Fill oldFill)
        {
            m_fills[newFill.FillKey] = newFill;
            if (m_enablePNLCalculation)
            {
                if (m_tradeSubscription.AddFillToProfitLossCalculation(newFill))
                {
                    m_profitLossAccumulator.Update(newFill, oldFill);
                }
                m_tradeSubscription.UpdateNetPosition(newFill, oldFill);
            }
            if (m_enableTrackTrades)
            {
                m_trades.FillAmended(newFill, oldFill);
            }

            m_tradeSubscription.FillAmendedHandler(flag, newFill, oldFill);
        }

        /// <summary>
        /// Undoes ProcessFillAdded step by step, using the same P&amp;L qualification test.
        /// </summary>
        private void ProcessFillDeleted(Fill fill)
        {
            m_fills.Remove(fill.FillKey);
            if (m_enablePNLCalculation)
            {
                if (m_tradeSubscription.AddFillToProfitLossCalculation(fill))
                {
                    m_profitLossAccumulator.Remove(fill);
                }

                m_tradeSubscription.RemoveNetPosition(fill);
            }
            if (m_enableTrackTrades)
            {
                m_trades.FillDeleted(fill);
            }

            m_tradeSubscription.FillDeletedHandler(fill);
        }

        /// <summary>
        /// Bookkeeping is the same as for an added fill, but the trade subscription's UnmatchedFill
        /// handler is called instead of FillAddedHandler.
        /// </summary>
        private void ProcessUnmatchedFill(Fill fill)
        {
            m_fills[fill.FillKey] = fill;
            if (m_enablePNLCalculation)
            {
                if (m_tradeSubscription.AddFillToProfitLossCalculation(fill))
                {
                    m_profitLossAccumulator.Add(fill);
                }

                m_tradeSubscription.AddNetPosition(fill);
            }
            if (m_enableTrackTrades)
            {
                m_trades.FillAdded(fill);
            }

            m_tradeSubscription.UnmatchedFill(fill);
        }

        void INoneFilterOrderFillTrackerObserver.OnFillAdded(Fill fill)
        {
            if (PassFilter(fill))
            {
                ProcessFillAdded(fill);
            }
        }

        void IFillSubscriptionObserver.OnFillAdded(Fill fill)
        {
            if (PassFilter(fill))
            {
                ProcessFillAdded(fill);
            }
        }

        /// <summary>
        /// Indexer assignment means a repeated FillKey replaces the stored fill instead of
        /// throwing. The net position is added even when the fill does not qualify for the
        /// accumulator.
        /// </summary>
        private void ProcessFillAdded(Fill fill)
        {
            m_fills[fill.FillKey] = fill;
            if (m_enablePNLCalculation)
            {
                if (m_tradeSubscription.AddFillToProfitLossCalculation(fill))
                {
                    m_profitLossAccumulator.Add(fill);
                }
                m_tradeSubscription.AddNetPosition(fill);
            }
            if (m_enableTrackTrades)
            {
                m_trades.FillAdded(fill);
            }
            m_tradeSubscription.FillAddedHandler(fill);
        }

        #endregion

        #region IOrderSubscriptionObserver

        /// <summary>
        /// Each passing order is stored, added to trades if tracking is on, and counted toward the
        /// working totals with an old quantity of 0. A single handler call carries only the passing
        /// orders, and none is made when the list is empty.
        /// </summary>
        private void ProcessOnOrderBookDownload(IList<Order> orders)
        {
            List<Order> filteredOrders = new List<Order>();

            foreach (var order in orders)
            {
                if (PassFilter(order))
                {
                    m_orders[order.SiteOrderKey] = order;
                    filteredOrders.Add(order);
                    if (m_enableTrackTrades)
                    {
                        m_trades.OrderAdded(order);
                    }
                    UpdateWorkingOrderTotals(order.BuySell, order.WorkingQuantity.ToInt(), 0);
                }
            }
            if (filteredOrders.Count > 0)
            {
                m_tradeSubscription.OrderBookDownloadHandler(filteredOrders);
            }
        }

        void IOrderSubscriptionObserver.OrderBookDownload(IList<Order> orders)
        {
            ProcessOnOrderBookDownload(orders);
        }

        void INoneFilterOrderFillTrackerObserver.OnOrderBookDownload(IList<Order> orders)
        {
            ProcessOnOrderBookDownload(orders);
        }

        /// <summary>
        /// This applies the same per-order steps as ProcessOnOrderBookDownload to the tracker's
        /// reset snapshot.
        /// </summary>
        void INoneFilterOrderFillTrackerObserver.OnOrderFillTrackerResetOrdersSnapshot(ICollection<Order> orders)
        {
            List<Order> filteredOrders = new List<Order>();

            foreach (var order in orders)
            {
                if (PassFilter(order))
                {
                    m_orders[order.SiteOrderKey] = order;
                    filteredOrders.Add(order);
                    if (m_enableTrackTrades)
                    {
                        m_trades.OrderAdded(order);
                    }
                    UpdateWorkingOrderTotals(order.BuySell, order.WorkingQuantity.ToInt(), 0);
                }
            }
            if (filteredOrders.Count > 0)
            {
                m_tradeSubscription.OrderBookDownloadHandler(filteredOrders);
            }
        }

        void IOrderSubscriptionObserver.OrderAdded(Order order, String message, bool inCancelReplace)
        {
            if (PassFilter(order))
            {
                ProcessOrderAdded(order, message, inCancelReplace);
            }
        }

        void INoneFilterOrderFillTrackerObserver.OnOrderAdded(Order order, String message, bool inCancelReplace)
        {
            if (PassFilter(order))
            {
                ProcessOrderAdded(order, message, inCancelReplace);
            }
        }

        /// <summary>
        /// The old quantity is 0 because the order is new to this book. Example: a buy with 5
        /// working raises m_buyWorking by 5.
        /// </summary>
        private void ProcessOrderAdded(Order order, String message, bool inCancelReplace)
        {
            m_orders[order.SiteOrderKey] = order;
            if (m_enableTrackTrades)
            {
                m_trades.OrderAdded(order);
            }
            UpdateWorkingOrderTotals(order.BuySell, order.WorkingQuantity.ToInt(), 0);
            m_tradeSubscription.OrderAddedHandler(order, message, inCancelReplace);
        }

        /// <summary>
        /// Status-unknown events change no state. They are forwarded only for passing orders.
        /// </summary>
        void IOrderSubscriptionObserver.OrderStatusUnknown(Order order, String message)
        {
            if (PassFilter(order))
            {
                m_tradeSubscription.OrderStatusUnknownHandler(order, message);
            }
        }

        void INoneFilterOrderFillTrackerObserver.OnOrderStatusUnknown(Order order, String message)
        {
            if (PassFilter(order))
            {
                m_tradeSubscription.OrderStatusUnknownHandler(order, message);
            }
        }

        void IOrderSubscriptionObserver.OrderUpdated(Order newOrder, Order oldOrder, String message)
        {
            ProcessOnOrderUpdated(newOrder, oldOrder, message);
        }

        void INoneFilterOrderFillTrackerObserver.OnOrderUpdated(Order newOrder, Order oldOrder, String message)
        {
            ProcessOnOrderUpdated(newOrder, oldOrder, message);
        }

        /// <summary>
        /// Applies the same four-way old/new filter logic as fills. An order leaving the filter
        /// goes through ProcessOrderDeleted, which subtracts its old working quantity. An order
        /// entering the filter goes through ProcessOrderAdded, which adds its new quantity.
        /// </summary>
        private void ProcessOnOrderUpdated(Order newOrder, Order oldOrder, string message)
        {
            bool oldOrderPassFilter = PassFilter(oldOrder);
            bool newOrderPassFilter = PassFilter(newOrder);

            if (oldOrderPassFilter)
            {
                if (newOrderPassFilter)
                {
                    DoUpdateOrder(newOrder, oldOrder, message);
                }
                else
                {
                    ProcessOrderDeleted(newOrder, oldOrder, message, false);
                }
            }
            else
            {
                if (newOrderPassFilter)
                {
                    ProcessOrderAdded(newOrder, message, false);
                }
            }
        }

        /// <summary>
        /// The working total moves by new minus old. Example: a buy going from 10 working to 7
        /// changes m_buyWorking by -3.
        /// </summary>
        private void DoUpdateOrder(Order newOrder, Order oldOrder, string message)
        {
            m_orders[newOrder.SiteOrderKey] = newOrder;
            if (m_enableTrackTrades)
            {
                m_trades.OrderUpdated(newOrder);
            }
            UpdateWorkingOrderTotals(newOrder.BuySell, newOrder.WorkingQuantity.ToInt(), oldOrder.WorkingQuantity.ToInt());
            m_tradeSubscription.OrderUpdatedHandler(newOrder, oldOrder, message);
        }

        /// <summary>
        /// Rejections change no local state. They are forwarded only when the order passes the
        /// filter.
        /// </summary>
        void IOrderSubscriptionObserver.OrderRejected(Order order, String message, bool isJALVOZOGenerated)
        {
            if (PassFilter(order))
            {
                m_tradeSubscription.OrderRejectedHandler(order, message);
            }
        }

        void INoneFilterOrderFillTrackerObserver.OnOrderRejected(Order order, String message)
        {
            if (PassFilter(order))
            {
                m_tradeSubscription.OrderRejectedHandler(order, message);
            }
        }

        void IOrderSubscriptionObserver.OrderFilled(Order newOrder, Order oldOrder, Fill fill, FillType fillType, String message)
        {
            ProcessOnOrderFilled(newOrder, oldOrder, fill, fillType, message);
        }
        
        /// <summary>
        /// Timeouts are forwarded without the filter check.
        /// </summary>
        void IOrderSubscriptionObserver.OrderTimeout(Order timedOutOrder)
        {
            m_tradeSubscription.OrderTimeoutHandler(timedOutOrder);
        }

        void INoneFilterOrderFillTrackerObserver.OnOrderFilled(Order newOrder, Order oldOrder, Fill fill, FillType fillType, String message)
        {
            ProcessOnOrderFilled(newOrder, oldOrder, fill, fillType, message);
        }

        /// <summary>
        /// Only the new order is checked against the filter. A full fill drops the order and a
        /// partial fill replaces it. Either way the fill is stored and counted. Example: a sell
        /// with 10 working is partly filled for 4, leaving 6, so m_sellWorking drops by 4.
        /// </summary>
        private void ProcessOnOrderFilled(Order newOrder, Order oldOrder, Fill fill, FillType fillType, string message)
        {
            if (PassFilter(newOrder))
            {
                if (fillType == FillType.Full)
                {
                    m_orders.Remove(newOrder.SiteOrderKey);
                }
                else
                {
                    m_orders[newOrder.SiteOrderKey] = newOrder;
                }
                m_fills[fill.FillKey] = fill;
                if (m_enablePNLCalculation)
                {
                    if (m_tradeSubscription.AddFillToProfitLossCalculation(fill))
                    {
                        m_profitLossAccumulator.Add(fill);
                    }
                    m_tradeSubscription.AddNetPosition(fill);
                }
                if (m_enableTrackTrades)
                {
                    m_trades.OrderFilled(newOrder, fill);
                }
                UpdateWorkingOrderTotals(newOrder.BuySell, newOrder.WorkingQuantity.ToInt(), oldOrder.WorkingQuantity.ToInt());
                m_tradeSubscription.OrderFilledHandler(newOrder, oldOrder, fill, fillType, message);
            }
        }

        /// <summary>
        /// Filtering uses oldOrder, the version this book had accepted and stored.
        /// </summary>
        void IOrderSubscriptionObserver.OrderDeleted(Order deletedOrder, Order oldOrder, String message, bool inCancelReplace)
        {
            if (PassFilter(oldOrder))
            {
                ProcessOrderDeleted(deletedOrder, oldOrder, message, inCancelReplace);
            }
        }

        void INoneFilterOrderFillTrackerObserver.OnOrderDeleted(Order deletedOrder, Order oldOrder, String message, bool inCancelReplace)
        {
            if (PassFilter(oldOrder))
            {
                ProcessOrderDeleted(deletedOrder, oldOrder, message, inCancelReplace);
            }
        }

        /// <summary>
        /// The removal uses the old order's key, and its whole old working quantity is subtracted.
        /// Example: a sell with 3 working is deleted, so m_sellWorking drops by 3.
        /// </summary>
        private void ProcessOrderDeleted(Order deletedOrder, Order oldOrder, string message, bool inCancelReplace)
        {
            m_orders.Remove(oldOrder.SiteOrderKey);
            if (m_enableTrackTrades)
            {
                m_trades.OrderDeleted(oldOrder, inCancelReplace);
            }
            UpdateWorkingOrderTotals(oldOrder.BuySell, 0, oldOrder.WorkingQuantity.ToInt());
            m_tradeSubscription.OrderDeletedHandler(deletedOrder, oldOrder, message, inCancelReplace);
        }

        /// <summary>
        /// RFQ replies do not affect this book.
        /// </summary>
        void IOrderSubscriptionObserver.OnRFQCReply(String message, int requestId, RFQStatusCodes statusCode, ActionCode actionCode)
        {
            // no-op
        }

        void INoneFilterOrderFillTrackerObserver.OnConfirmFillFailed(Fill fill, String message)
        {
            if (PassFilter(fill))
            {
                m_tradeSubscription.OnConfirmFillFailed(fill, message);
            }
        }

        #endregion

        #region IOrderEntryMessageSubscriptionObserver

        void IOrderSubscriptionObserver.OrderWorkupOwnerUpdated(String message, bool isOwner)
        {
            ProcessOnOrderWorkupOwnerUpdated(message, isOwner);
        }

        void INoneFilterOrderFillTrackerObserver.OnOrderWorkupOwnerUpdated(String message, bool isOwner)
        {
            ProcessOnOrderWorkupOwnerUpdated(message, isOwner);
        }

        /// <summary>
        /// The message text is used as the lookup key. Only orders currently held in m_orders are
        /// forwarded, and unknown keys are ignored.
        /// </summary>
        private void ProcessOnOrderWorkupOwnerUpdated(String message, bool isOwner)
        {
            Order order = null;

            // Message is the order's site order key
            if (m_orders.TryGetValue(message, out order))
            {
                m_tradeSubscription.WorkupOwnerUpdatedHandler(order, isOwner);
            }
        }

        /// <summary>
        /// In own-orders mode after Open, each new order's key is added to both subscriptions
        /// before the order is sent. Actions other than Add leave the filters unchanged.
        /// </summary>
        internal void BeforeSendOrder(SendOrderEventArgs e)
        {
            if (m_opened)
            {
                if (m_ownOrdersOnly)
                {
                    foreach (OrderProfileBase order in e.OrderProfiles)
                    {
                        if (order.Action == OrderAction.Add)
                        {
                            m_fillSubscription.AddSOKFilter(order.SiteOrderKey);
                            m_orderSubscription.AddSOKFilter(order.SiteOrderKey);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reverses BeforeSendOrder for any added order whose routing state is not Sent after the
        /// send.
        /// </summary>
        internal void AfterSendOrder(SendOrderEventArgs e)
        {
            if (m_opened)
            {
                if (m_ownOrdersOnly)
                {
                    foreach (OrderProfileBase order in e.OrderProfiles)
                    {
                        if (order.Action == OrderAction.Add && order.RoutingStatus.State != OrderRoutingState.Sent)
                        {
                            m_fillSubscription.RemoveSOKFilter(order.SiteOrderKey);
                            m_orderSubscription.RemoveSOKFilter(order.SiteOrderKey);
                        }
                    }
                }
            }
        }

        #endregion

        #region INoneFilterOrderFillTrackerObserver

        /// <summary>
        /// Applies the change newQtyWorking minus oldQtyWorking to the matching side. Sides other
        /// than Buy and Sell leave both totals unchanged.
        /// </summary>
        private void UpdateWorkingOrderTotals(BuySell buySell, int newQtyWorking, int oldQtyWorking)
        {
            if (buySell == BuySell.Buy)
            {
                m_buyWorking = m_buyWorking + newQtyWorking - oldQtyWorking;
            }
            else if (buySell == BuySell.Sell)
            {
                m_sellWorking = m_sellWorking + newQtyWorking - oldQtyWorking;
            }
        }

        /// <summary>
        /// Timeouts from the tracker are forwarded unfiltered, as in the order subscription path.
        /// </summary>
        void INoneFilterOrderFillTrackerObserver.OnOrderTimeout(Order timedOutOrder)
        {
            m_tradeSubscription.OrderTimeoutHandler(timedOutOrder);
        }

        #endregion
    }

    internal static class InstrumentKeyExtensions
    {
        /// <summary>
        /// True when the key's product type is AutospreaderSpread or Aggregator, and false for any
        /// other type.
        /// </summary>
        public static bool IsAutospreaderSpread(this InstrumentKey me)
        {
            return me.ProductKey.Type == ProductType.AutospreaderSpread
                   || me.ProductKey.Type == ProductType.Aggregator;
        }
    }
}
