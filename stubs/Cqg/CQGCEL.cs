// A stand-in for the CQG API (COM interop, namespace CQG), written for this project's tests and example:
// CQGCEL starts against the shared simulated market (SimMarket), raises its events one after another on its own
// event thread, serves instruments, quotes and DOM from the market's feed, and places orders that the market fills.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace CQG
{
    public delegate void _ICQGCELEvents_CelStartedEventHandler();
    public delegate void _ICQGCELEvents_DataErrorEventHandler(object errorObject, string errorDescription);
    public delegate void _ICQGCELEvents_DataConnectionStatusChangedEventHandler(eConnectionStatus newStatus);
    public delegate void _ICQGCELEvents_GWConnectionStatusChangedEventHandler(eConnectionStatus newStatus);
    public delegate void _ICQGCELEvents_InstrumentSubscribedEventHandler(string symbol, CQGInstrument instrument);
    public delegate void _ICQGCELEvents_IncorrectSymbolEventHandler(string symbol);
    public delegate void _ICQGCELEvents_InstrumentChangedEventHandler(ICQGInstrument instrument, ICQGQuotes quotes, ICQGInstrumentProperties properties);
    public delegate void _ICQGCELEvents_InstrumentDOMChangedEventHandler(ICQGInstrument instrument, ICQGDOMQuotes prevAsks, ICQGDOMQuotes prevBids);
    public delegate void _ICQGCELEvents_AccountChangedEventHandler(eAccountChangeType changeType, ICQGAccount account, ICQGPosition position);
    public delegate void _ICQGCELEvents_OrderChangedEventHandler(eChangeType changeType, ICQGOrder order, ICQGOrderProperties oldProperties, ICQGFill fill, ICQGError error);
    public delegate void _ICQGCELEvents_OnQueryProgressEventHandler(CQGOrdersQuery query, CQGError error);

    public sealed class CQGCEL
    {
        private const int FeedIntervalMs = 100;

        private readonly BlockingCollection<Action> _events = new BlockingCollection<Action>();
        private readonly List<CQGOrder> _live = new List<CQGOrder>();
        private readonly Dictionary<SimMarket.Instrument, CQGInstrument> _known = new Dictionary<SimMarket.Instrument, CQGInstrument>();
        private eAccountSubscriptionLevel _accountLevel;
        private volatile bool _isStarted;
        internal SimMarket.Market Market;

        public event _ICQGCELEvents_CelStartedEventHandler CelStarted;
        public event _ICQGCELEvents_DataErrorEventHandler DataError;
        public event _ICQGCELEvents_DataConnectionStatusChangedEventHandler DataConnectionStatusChanged;
        public event _ICQGCELEvents_GWConnectionStatusChangedEventHandler GWConnectionStatusChanged;
        public event _ICQGCELEvents_InstrumentSubscribedEventHandler InstrumentSubscribed;
        public event _ICQGCELEvents_IncorrectSymbolEventHandler IncorrectSymbol;
        public event _ICQGCELEvents_InstrumentChangedEventHandler InstrumentChanged;
        public event _ICQGCELEvents_InstrumentDOMChangedEventHandler InstrumentDOMChanged;
        public event _ICQGCELEvents_AccountChangedEventHandler AccountChanged;
        public event _ICQGCELEvents_OrderChangedEventHandler OrderChanged;
        public event _ICQGCELEvents_OnQueryProgressEventHandler OnQueryProgress;

        public bool IsStarted { get { return _isStarted; } }
        public CQGInstruments Instruments { get; } = new CQGInstruments();
        public CQGAccounts Accounts { get; } = new CQGAccounts();
        public CQGOrders Orders { get { lock (_live) return new CQGOrders(this, _live); } }

        /// <summary>Turning account updates on reports the accounts with an initial subscription.</summary>
        public eAccountSubscriptionLevel AccountSubscriptionLevel
        {
            get { return _accountLevel; }
            set
            {
                if (value == _accountLevel)
                    return;
                _accountLevel = value;
                if (value != eAccountSubscriptionLevel.aslNone)
                    Raise(() => AccountChanged?.Invoke(eAccountChangeType.actInitialSubscription, null, null));
            }
        }

        public void Startup()
        {
            new Thread(() =>
            {
                foreach (var action in _events.GetConsumingEnumerable())
                {
                    try
                    {
                        action();
                    }
                    catch (Exception e)
                    {
                        Console.Error.WriteLine("CQGCEL event handler failed: " + e);
                    }
                }
            }) { IsBackground = true, Name = "CQGCEL events" }.Start();
            try
            {
                Market = SimMarket.Market.Open();
            }
            catch (Exception e)
            {
                Raise(() => DataError?.Invoke(this, e.Message));
                return;
            }
            int id = 1;
            foreach (var name in Market.Accounts)
                Accounts.Items.Add(new CQGAccount(this, id++, name));
            Market.BookChanged += onBook;
            Market.Traded += onTrade;
            Market.OrderChanged += onOrder;
            Market.Filled += onFill;
            Market.PositionChanged += onPosition;
            Raise(() =>
            {
                _isStarted = true;
                CelStarted?.Invoke();
            });
            Raise(() => DataConnectionStatusChanged?.Invoke(eConnectionStatus.csConnectionUp));
            Raise(() => GWConnectionStatusChanged?.Invoke(eConnectionStatus.csConnectionUp));
            Market.Start(FeedIntervalMs);
        }

        public void Shutdown()
        {
            _isStarted = false;
            if (Market != null)
            {
                Market.Stop();
                Market.BookChanged -= onBook;
                Market.Traded -= onTrade;
                Market.OrderChanged -= onOrder;
                Market.Filled -= onFill;
                Market.PositionChanged -= onPosition;
            }
            _events.CompleteAdding();
        }

        /// <summary>Subscribes a symbol or full name; an unknown one raises IncorrectSymbol.</summary>
        public void NewInstrument(string symbol)
        {
            if (!_isStarted)
                throw new InvalidOperationException("CQGCEL is not started.");
            var source = Market.Instruments.FirstOrDefault(i => CQGInstrument.FullNameOf(i) == symbol) ?? Market.Find(symbol);
            if (source == null)
            {
                Raise(() => IncorrectSymbol?.Invoke(symbol));
                return;
            }
            var instrument = InstrumentOf(source);
            lock (Instruments.Items)
                Instruments.Items[instrument.FullName] = instrument;
            Raise(() => InstrumentSubscribed?.Invoke(symbol, instrument));
        }

        public void RemoveInstrument(CQGInstrument instrument)
        {
            lock (Instruments.Items)
                Instruments.Items.Remove(instrument.FullName);
        }

        public CQGOrder CreateOrder(eOrderType type, CQGInstrument instrument, CQGAccount account, int quantity, eOrderSide side,
                                   double limitPrice, double stopPrice, string userData)
        {
            return new CQGOrder(this, type, instrument, account, quantity, limitPrice, stopPrice);
        }

        /// <summary>
        /// In this stub exchangeOnly, activeOnly and side are ignored, and every order of the
        /// account on the instrument is cancelled; in the CQG API these arguments narrow which
        /// orders are cancelled.
        /// </summary>
        public void CancelAllOrders(CQGAccount account, CQGInstrument instrument, bool exchangeOnly, bool activeOnly, eOrderSide side)
        {
            Market.CancelAll(account.GWAccountName, instrument.Source);
        }

        /// <summary>Reports the account's orders on the instrument, in one chunk.</summary>
        public void QueryOrders(CQGAccount account, CQGInstrument instrument, eOrderStatusFilter filter, DateTime since, eOrderSide side)
        {
            // In this stub filter, since and side are ignored, and every order of the account on
            // the instrument is reported; the CQG API filters the result by status, time and side.
            var found = Market.Orders(account.GWAccountName).Where(o => o.Instrument == instrument.Source).Select(o => (CQGOrder)o.Tag);
            var query = new CQGOrdersQuery(new CQGOrders(this, found));
            Raise(() => OnQueryProgress?.Invoke(query, null));
        }

        internal void Place(CQGOrder order, SimMarket.OrderKind kind, int quantity, double limitPrice, double stopPrice, string duration)
        {
            lock (_live)
                _live.Add(order);
            Market.Submit(order.Account.GWAccountName, ((CQGInstrument)order.Instrument).Source, quantity > 0, kind, Math.Abs(quantity),
                          limitPrice, stopPrice, duration, order);
        }

        internal void AddLive(IEnumerable<CQGOrder> orders)
        {
            lock (_live)
                _live.AddRange(orders.Where(o => !_live.Contains(o)));
        }

        /// <summary>The instrument object of a market instrument, kept up to date from the feed once made.</summary>
        internal CQGInstrument InstrumentOf(SimMarket.Instrument source)
        {
            lock (_known)
            {
                CQGInstrument instrument;
                if (!_known.TryGetValue(source, out instrument))
                {
                    _known[source] = instrument = new CQGInstrument(source);
                    ICQGDOMQuotes prevBids, prevAsks;
                    instrument.ApplyBook(Market.GetBook(source), out prevBids, out prevAsks);
                    var last = Market.LastTrade(source);
                    if (last != null)
                        instrument.ApplyTrade(last);
                }
                return instrument;
            }
        }

        private void Raise(Action action)
        {
            try
            {
                _events.Add(action);
            }
            catch (InvalidOperationException)
            {
                // shut down: events are no longer delivered
            }
        }

        private CQGInstrument subscribed(SimMarket.Instrument source)
        {
            lock (Instruments.Items)
                return Instruments.Items.Values.FirstOrDefault(i => i.Source == source && i.DataSubscriptionLevel != eDataSubscriptionLevel.dslNone);
        }

        private void onBook(SimMarket.Book book)
        {
            CQGInstrument instrument;
            CQGQuotes changed;
            ICQGDOMQuotes prevBids, prevAsks;
            lock (_known)
            {
                if (!_known.TryGetValue(book.Instrument, out instrument))
                    return;
                changed = instrument.ApplyBook(book, out prevBids, out prevAsks);
            }
            if (subscribed(book.Instrument) == null)
                return;
            if (changed.Count > 0)
                Raise(() => InstrumentChanged?.Invoke(instrument, changed, null));
            if (instrument.DataSubscriptionLevel == eDataSubscriptionLevel.dslDOM)
                Raise(() => InstrumentDOMChanged?.Invoke(instrument, prevAsks, prevBids));
        }

        private void onTrade(SimMarket.Tick tick)
        {
            CQGInstrument instrument;
            CQGQuotes changed;
            lock (_known)
            {
                if (!_known.TryGetValue(tick.Instrument, out instrument))
                    return;
                changed = instrument.ApplyTrade(tick);
            }
            if (subscribed(tick.Instrument) != null)
                Raise(() => InstrumentChanged?.Invoke(instrument, changed, null));
            // open positions on the instrument have a new open trade equity
            foreach (var account in Accounts.Items.Where(a => a.PositionSubcriptionLevel == ePositionSubscriptionLevel.pslATE))
            {
                var position = Market.Positions(account.GWAccountName).FirstOrDefault(p => p.Instrument == tick.Instrument && p.Net != 0);
                if (position != null)
                {
                    var cqgPosition = new CQGPosition(this, position);
                    Raise(() => AccountChanged?.Invoke(eAccountChangeType.actOTEPosition, account, cqgPosition));
                }
            }
        }

        private void onOrder(SimMarket.Order state)
        {
            var order = state.Tag as CQGOrder;
            if (order == null)
                return;
            bool isNew, fillsOnly;
            lock (order)
            {
                isNew = order.State == null;
                if (isNew)
                    order.State = Market.GetOrder(state.Id);
                // the fills that changed the status were reported with their own events
                fillsOnly = order.FillPending && (state.Status == SimMarket.OrderStatus.PartFilled || state.Status == SimMarket.OrderStatus.Filled);
                order.FillPending = false;
            }
            lock (_live)
            {
                if (fillsOnly || !_live.Contains(order))
                    return;
            }
            var snapshot = order.Snapshot(state);
            var error = state.Status == SimMarket.OrderStatus.Rejected ? new CQGError(state.RejectReason) : null;
            Raise(() => OrderChanged?.Invoke(isNew ? eChangeType.ctAddOrderStatus : eChangeType.ctChangeOrderStatus, snapshot, null, null, error));
        }

        private void onFill(SimMarket.Fill fill)
        {
            var order = fill.Order.Tag as CQGOrder;
            if (order == null)
                return;
            lock (order)
                order.FillPending = true;
            var snapshot = order.Snapshot(fill.Order);
            Raise(() => OrderChanged?.Invoke(eChangeType.ctChangeOrderStatus, snapshot, null, new CQGFill(fill), null));
        }

        private void onPosition(SimMarket.Position position)
        {
            var account = Accounts.Items.FirstOrDefault(a => a.GWAccountName == position.Account);
            if (account == null || account.PositionSubcriptionLevel != ePositionSubscriptionLevel.pslATE)
                return;
            var cqgPosition = new CQGPosition(this, position);
            Raise(() => AccountChanged?.Invoke(eAccountChangeType.actFillPosition, account, cqgPosition));
        }
    }

    public sealed class CQGOrder : ICQGOrder
    {
        private readonly CQGCEL _cel;
        private readonly CQGInstrument _instrument;
        private readonly int _quantity;
        private readonly double _limitPrice, _stopPrice;
        internal readonly CQGAccount Account;
        // the market's live order (null until placed; a copy in the order of an event), and whether fills came after its last event
        internal SimMarket.Order State;
        internal bool FillPending;

        internal CQGOrder(CQGCEL cel, eOrderType type, CQGInstrument instrument, CQGAccount account, int quantity, double limitPrice, double stopPrice)
        {
            _cel = cel;
            _instrument = instrument;
            Account = account;
            Type = type;
            _quantity = quantity;
            _limitPrice = limitPrice;
            _stopPrice = stopPrice;
            GUID = Guid.NewGuid().ToString("B").ToUpperInvariant();
        }

        public string GUID { get; private set; }
        public eOrderType Type { get; private set; }
        public eOrderDuration DurationType { get; set; }
        public ICQGInstrument Instrument { get { return _instrument; } }
        public string InstrumentName { get { return _instrument.FullName; } }
        private int sign { get { return _quantity > 0 ? 1 : -1; } }
        public int Quantity { get { return State == null ? _quantity : sign * State.Quantity; } }
        public int FilledQuantity { get { return State == null ? 0 : sign * State.FilledQuantity; } }
        public int RemainingQuantity { get { return Quantity - FilledQuantity; } }
        public double LimitPrice { get { return State == null ? _limitPrice : State.LimitPrice; } }
        public double StopPrice { get { return State == null ? _stopPrice : State.StopPrice; } }

        public eOrderStatus GWStatus
        {
            get
            {
                if (State == null)
                    return eOrderStatus.osInTransit;
                switch (State.Status)
                {
                    case SimMarket.OrderStatus.Filled: return eOrderStatus.osFilled;
                    case SimMarket.OrderStatus.Cancelled: return eOrderStatus.osCancelled;
                    case SimMarket.OrderStatus.Rejected: return eOrderStatus.osRejected;
                }
                return eOrderStatus.osConfirmed;
            }
        }

        public void Place()
        {
            if (State != null)
                throw new InvalidOperationException("The order is already placed.");
            SimMarket.OrderKind kind;
            switch (Type)
            {
                case eOrderType.otLimit: kind = SimMarket.OrderKind.Limit; break;
                case eOrderType.otStop: kind = SimMarket.OrderKind.Stop; break;
                case eOrderType.otStopLimit: kind = SimMarket.OrderKind.StopLimit; break;
                default: kind = SimMarket.OrderKind.Market; break;
            }
            _cel.Place(this, kind, _quantity, _limitPrice, _stopPrice, DurationType.ToString().Substring("odur".Length));
        }

        public CQGOrderModify PrepareModify()
        {
            return new CQGOrderModify(this);
        }

        public void Modify(CQGOrderModify modify)
        {
            if (State == null || !_cel.Market.Modify(State.Id, Convert.ToInt32(modify.Properties[eOrderProperty.opLotsQty].Value),
                                                      Convert.ToDouble(modify.Properties[eOrderProperty.opLmtPrice].Value),
                                                      Convert.ToDouble(modify.Properties[eOrderProperty.opStopPrice].Value)))
                throw new InvalidOperationException("The order is not working.");
        }

        public void Cancel()
        {
            if (State == null || !_cel.Market.Cancel(State.Id))
                throw new InvalidOperationException("The order is not working.");
        }

        /// <summary>A copy of the order as the given market state shows it, for one event.</summary>
        internal CQGOrder Snapshot(SimMarket.Order state)
        {
            var copy = (CQGOrder)MemberwiseClone();
            copy.State = state;
            return copy;
        }
    }
}
