// A stand-in for the CQG API (COM interop, namespace CQG), written for this project's tests and example:
// the enums, interfaces and collections the CQG provider uses, backed by the shared simulated market (SimMarket).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace CQG
{
    /// <summary>
    /// Imitates the CQG API types the provider reads, filled from the simulated market rather than
    /// a CQG connection. CQGInstrument wraps a SimMarket instrument: ApplyBook swaps in new depth
    /// arrays, replaces the bid or ask quote only when its price or size differs, and returns just
    /// those changed quotes, while ApplyTrade replaces the trade quote on every call. Each quote
    /// starts as Invalid, with a NaN price, until the first book or trade arrives. Position
    /// lookups, open profit and matched trades query the market again on each read. Order
    /// collections are lists copied when they are built, and each filter returns a new filtered
    /// copy.
    /// </summary>
    public enum eAccountSubscriptionLevel { aslNone, aslAll }
    public enum eDataSubscriptionLevel { dslNone, dslDOM }
    public enum ePositionSubscriptionLevel { pslNone, pslATE }
    public enum eConnectionStatus { csConnectionDown, csConnectionUp }
    public enum eQuoteType { qtTrade, qtBid, qtAsk }
    public enum eInstrumentType { itUnknown, itFuture, itOption, itStock }
    public enum eOrderStatusFilter { osfAll }
    public enum eOrderSide { osdUnknown }
    public enum eOrderType { otMarket, otLimit, otStop, otStopLimit }
    public enum eOrderDuration { odurDAY, odurGTC, odurFAK, odurFOK, odurATC, odurATO }
    public enum eOrderProperty { opLmtPrice, opStopPrice, opLotsQty }
    public enum eOrderStatus { osInTransit, osConfirmed, osFilled, osRejected, osUnknownRejected, osCancelled, osReplaced, osUnknownCancelled }
    public enum eAccountChangeType { actInitialSubscription, actFillPosition, actOTEPosition, actInstrumentSubscription }
    public enum eChangeType { ctAddOrderStatus, ctChangeOrderStatus }

    public interface ICQGQuote
    {
        double Price { get; }
        int Volume { get; }
        bool IsValid { get; }
        DateTime Timestamp { get; }
    }

    public interface ICQGQuotes
    {
        ICQGQuote this[eQuoteType type] { get; }
    }

    public interface ICQGDOMQuotes
    {
        int Count { get; }
        ICQGQuote this[int index] { get; }
    }

    public interface ICQGInstrumentProperties { }

    public interface ICQGOrderProperties { }

    public interface ICQGError
    {
        string Description { get; }
    }

    public interface ICQGFill
    {
        int get_Quantity(int index);
        double get_Price(int index);
    }

    public interface ICQGInstrument
    {
        string FullName { get; }
        double TickSize { get; }
        double TickValue { get; }
        eInstrumentType InstrumentType { get; }
        eDataSubscriptionLevel DataSubscriptionLevel { get; set; }
        ICQGQuote Trade { get; }
        ICQGQuote Bid { get; }
        ICQGQuote Ask { get; }
        ICQGQuotes Quotes { get; }
        ICQGDOMQuotes DOMBids { get; }
        ICQGDOMQuotes DOMAsks { get; }
        string ToDisplayPrice(double price);
    }

    public interface ICQGAccount { }

    public interface ICQGPosition
    {
        ICQGInstrument Instrument { get; }
        int Quantity { get; }
        double AveragePrice { get; }
        double OTE { get; }
        double ProfitLoss { get; }
        IEnumerable MatchedTrades { get; }
    }

    public interface ICQGOrder
    {
        string GUID { get; }
        ICQGInstrument Instrument { get; }
        string InstrumentName { get; }
        eOrderType Type { get; }
        eOrderStatus GWStatus { get; }
        int Quantity { get; }
        int FilledQuantity { get; }
        int RemainingQuantity { get; }
        double LimitPrice { get; }
        double StopPrice { get; }
        CQGOrderModify PrepareModify();
        void Modify(CQGOrderModify modify);
        void Cancel();
    }

    internal sealed class CQGQuote : ICQGQuote
    {
        public static readonly CQGQuote Invalid = new CQGQuote(double.NaN, 0);

        public CQGQuote(double price, int volume)
        {
            Price = price;
            Volume = volume;
            Timestamp = DateTime.Now;
        }

        public double Price { get; private set; }
        public int Volume { get; private set; }
        public bool IsValid { get { return !double.IsNaN(Price); } }
        public DateTime Timestamp { get; private set; }
    }

    /// <summary>The quotes of an event (only the changed ones) or of an instrument (all of them).</summary>
    internal sealed class CQGQuotes : ICQGQuotes
    {
        private readonly Dictionary<eQuoteType, ICQGQuote> _quotes = new Dictionary<eQuoteType, ICQGQuote>();

        public ICQGQuote this[eQuoteType type]
        {
            get { ICQGQuote q; return _quotes.TryGetValue(type, out q) ? q : null; }
            set { _quotes[type] = value; }
        }

        public int Count { get { return _quotes.Count; } }
    }

    internal sealed class CQGDOMQuotes : ICQGDOMQuotes
    {
        private readonly ICQGQuote[] _levels;

        public CQGDOMQuotes(SimMarket.Level[] levels)
        {
            _levels = levels.Select(l => (ICQGQuote)new CQGQuote(l.Price, l.Size)).ToArray();
        }

        public int Count { get { return _levels.Length; } }
        public ICQGQuote this[int index] { get { return _levels[index]; } }
    }

    public sealed class CQGError : ICQGError
    {
        internal CQGError(string description)
        {
            Description = description;
        }

        public string Description { get; private set; }
    }

    internal sealed class CQGFill : ICQGFill
    {
        private readonly SimMarket.Fill _fill;

        public CQGFill(SimMarket.Fill fill)
        {
            _fill = fill;
        }

        public int get_Quantity(int index) { return _fill.Order.Buy ? _fill.Quantity : -_fill.Quantity; }
        public double get_Price(int index) { return _fill.Price; }
    }

    public sealed class CQGTrade
    {
        internal CQGTrade(SimMarket.Fill fill)
        {
            Quantity = fill.Order.Buy ? fill.Quantity : -fill.Quantity;
        }

        public int Quantity { get; private set; }
    }

    public sealed class CQGInstrument : ICQGInstrument
    {
        internal readonly SimMarket.Instrument Source;
        private volatile ICQGQuote _trade = CQGQuote.Invalid, _bid = CQGQuote.Invalid, _ask = CQGQuote.Invalid;
        private volatile ICQGDOMQuotes _domBids = new CQGDOMQuotes(new SimMarket.Level[0]), _domAsks = new CQGDOMQuotes(new SimMarket.Level[0]);

        internal CQGInstrument(SimMarket.Instrument source)
        {
            Source = source;
        }

        internal static string FullNameOf(SimMarket.Instrument i)
        {
            return i.Type.Substring(0, 1).ToUpperInvariant() + "." + i.Exchange + "." + i.Symbol;
        }

        public string FullName { get { return FullNameOf(Source); } }
        public double TickSize { get { return Source.TickSize; } }
        public double TickValue { get { return Source.TickSize * Source.PointValue; } }

        public eInstrumentType InstrumentType
        {
            get
            {
                switch (Source.Type.ToUpperInvariant())
                {
                    case "FUT": return eInstrumentType.itFuture;
                    case "OPT": return eInstrumentType.itOption;
                    case "STK": return eInstrumentType.itStock;
                }
                return eInstrumentType.itUnknown;
            }
        }

        public eDataSubscriptionLevel DataSubscriptionLevel { get; set; }
        public ICQGQuote Trade { get { return _trade; } }
        public ICQGQuote Bid { get { return _bid; } }
        public ICQGQuote Ask { get { return _ask; } }
        public ICQGDOMQuotes DOMBids { get { return _domBids; } }
        public ICQGDOMQuotes DOMAsks { get { return _domAsks; } }

        public ICQGQuotes Quotes
        {
            get { return new CQGQuotes { [eQuoteType.qtTrade] = _trade, [eQuoteType.qtBid] = _bid, [eQuoteType.qtAsk] = _ask }; }
        }

        public string ToDisplayPrice(double price)
        {
            return price.ToString("F" + Source.Decimals, CultureInfo.InvariantCulture);
        }

        /// <summary>Takes a new book; returns the quotes whose best level changed (empty when none did).</summary>
        internal CQGQuotes ApplyBook(SimMarket.Book book, out ICQGDOMQuotes prevBids, out ICQGDOMQuotes prevAsks)
        {
            prevBids = _domBids;
            prevAsks = _domAsks;
            _domBids = new CQGDOMQuotes(book.Bids);
            _domAsks = new CQGDOMQuotes(book.Asks);
            var changed = new CQGQuotes();
            if (!SameQuote(_bid, book.BestBid, book.BidSize))
                changed[eQuoteType.qtBid] = _bid = new CQGQuote(book.BestBid, book.BidSize);
            if (!SameQuote(_ask, book.BestAsk, book.AskSize))
                changed[eQuoteType.qtAsk] = _ask = new CQGQuote(book.BestAsk, book.AskSize);
            return changed;
        }

        internal CQGQuotes ApplyTrade(SimMarket.Tick tick)
        {
            _trade = new CQGQuote(tick.Price, tick.Size);
            return new CQGQuotes { [eQuoteType.qtTrade] = _trade };
        }

        private static bool SameQuote(ICQGQuote q, double price, int size)
        {
            return q.IsValid ? q.Price == price && q.Volume == size : double.IsNaN(price);
        }
    }

    /// <summary>The instruments subscribed through NewInstrument, by full name; null for an unknown name.</summary>
    public sealed class CQGInstruments
    {
        internal readonly Dictionary<string, CQGInstrument> Items = new Dictionary<string, CQGInstrument>(StringComparer.Ordinal);

        public CQGInstrument this[string fullName]
        {
            get { lock (Items) { CQGInstrument i; return Items.TryGetValue(fullName, out i) ? i : null; } }
        }
    }

    public sealed class CQGAccount : ICQGAccount
    {
        private readonly CQGCEL _cel;

        internal CQGAccount(CQGCEL cel, int id, string name)
        {
            _cel = cel;
            GWAccountID = id;
            GWAccountName = name;
        }

        public int GWAccountID { get; private set; }
        public string GWAccountName { get; private set; }
        public bool AutoSubscribeInstruments { get; set; }
        public ePositionSubscriptionLevel PositionSubcriptionLevel { get; set; }
        public CQGPositions Positions { get { return new CQGPositions(_cel, this); } }
        public CQGOrders Orders { get { return _cel.Orders.Where(o => o.Account == this); } }
    }

    public sealed class CQGAccounts : IEnumerable
    {
        internal readonly List<CQGAccount> Items = new List<CQGAccount>();

        public int Count { get { return Items.Count; } }
        public CQGAccount get_ItemByIndex(int index) { return Items[index]; }
        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    /// <summary>The positions of an account, by instrument full name; null where the account never traded.</summary>
    public sealed class CQGPositions
    {
        private readonly CQGCEL _cel;
        private readonly CQGAccount _account;

        internal CQGPositions(CQGCEL cel, CQGAccount account)
        {
            _cel = cel;
            _account = account;
        }

        public ICQGPosition this[string fullName]
        {
            get
            {
                var p = _cel.Market.Positions(_account.GWAccountName).FirstOrDefault(x => CQGInstrument.FullNameOf(x.Instrument) == fullName);
                return p == null ? null : new CQGPosition(_cel, p);
            }
        }
    }

    internal sealed class CQGPosition : ICQGPosition
    {
        private readonly CQGCEL _cel;
        private readonly SimMarket.Position _p;

        public CQGPosition(CQGCEL cel, SimMarket.Position p)
        {
            _cel = cel;
            _p = p;
        }

        public ICQGInstrument Instrument { get { return _cel.InstrumentOf(_p.Instrument); } }
        public int Quantity { get { return _p.Net; } }
        public double AveragePrice { get { return _p.AvgPrice; } }
        public double ProfitLoss { get { return _p.RealizedPnL; } }

        public double OTE
        {
            get
            {
                var last = _cel.Market.LastTrade(_p.Instrument);
                return _p.OpenPnL(last == null ? double.NaN : last.Price);
            }
        }

        public IEnumerable MatchedTrades
        {
            get { return _cel.Market.Fills(_p.Account).Where(f => f.Order.Instrument == _p.Instrument).Select(f => new CQGTrade(f)).ToList(); }
        }
    }

    public sealed class CQGOrders : IEnumerable
    {
        private readonly List<CQGOrder> _items;
        private readonly CQGCEL _cel;

        internal CQGOrders(CQGCEL cel, IEnumerable<CQGOrder> items)
        {
            _cel = cel;
            _items = items.ToList();
        }

        public int Count { get { return _items.Count; } }
        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
        public CQGOrder get_ItemByGuid(string guid) { return _items.FirstOrDefault(o => o.GUID == guid); }
        public CQGOrders SelectByInstrumentName(string fullName) { return Where(o => o.InstrumentName == fullName); }
        public CQGOrders SelectByOrderStatus(eOrderStatus status) { return Where(o => o.GWStatus == status); }

        /// <summary>Makes queried orders live: later changes to them raise OrderChanged.</summary>
        public void AddToLiveOrders() { _cel.AddLive(_items); }

        internal CQGOrders Where(Func<CQGOrder, bool> predicate) { return new CQGOrders(_cel, _items.Where(predicate)); }
    }

    public sealed class CQGOrdersQuery
    {
        internal CQGOrdersQuery(CQGOrders chunk)
        {
            LastChunk = chunk;
        }

        public CQGOrders LastChunk { get; private set; }
    }

    public sealed class CQGOrderProperty
    {
        public object Value { get; set; }
    }

    public sealed class CQGOrderModify
    {
        internal CQGOrderModify(CQGOrder order)
        {
            Properties = new Dictionary<eOrderProperty, CQGOrderProperty>
            {
                { eOrderProperty.opLmtPrice, new CQGOrderProperty { Value = order.LimitPrice } },
                { eOrderProperty.opStopPrice, new CQGOrderProperty { Value = order.StopPrice } },
                { eOrderProperty.opLotsQty, new CQGOrderProperty { Value = Math.Abs(order.Quantity) } }
            };
        }

        public IDictionary<eOrderProperty, CQGOrderProperty> Properties { get; private set; }
    }
}
