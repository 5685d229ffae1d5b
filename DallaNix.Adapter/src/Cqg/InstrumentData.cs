using System;
using DallaNix.Adapter.Common;

namespace DallaNix.Adapter.Cqg
{
    /// <summary>
    /// Holds one subscribed instrument's market state and turns CQG quotes and DOM into listener
    /// calls. Prices are kept in whole ticks and turned back into prices only for the listener.
    /// </summary>
    internal sealed class InstrumentData : ITradeListener
    {
        private const int MaxDomDepth = 32;

        private readonly TradeAggregator _tradeAggregator;
        private readonly ICqgListener _listener;
        private readonly string _alias;
        private readonly double _tickSize;

        private PriceEntry _bid;
        private PriceEntry _ask;
        private PriceEntry _lastTrade;
        private DateTime _lastTradeTime;

        private DomData _currentBids = new DomData(MaxDomDepth);
        private DomData _updatedBids = new DomData(MaxDomDepth);
        private DomData _currentAsks = new DomData(MaxDomDepth);
        private DomData _updatedAsks = new DomData(MaxDomDepth);
        private readonly DomData _changes = new DomData(2 * MaxDomDepth);

        public InstrumentData(CQG.CQGInstrument instrument, ICqgListener listener, string alias, double tickSize)
        {
            Instrument = instrument;
            _tradeAggregator = new TradeAggregator(this);
            _listener = listener;
            _alias = alias;
            _tickSize = tickSize;
        }

        public CQG.CQGInstrument Instrument { get; private set; }

        public void OnDoM(CQG.ICQGDOMQuotes bids, CQG.ICQGDOMQuotes asks)
        {
            // Pending trades go out before the book change that follows them.
            _tradeAggregator.ApplyDepth();
            fillLevels(bids, _updatedBids);
            if (IncrementalUpdateCalculator.ExtractDomUpdates(true, ref _currentBids, ref _updatedBids, _changes))
            {
                _listener.on_depth_incr(_alias, true, _changes.GetPricesArraySafe(), _changes.GetSizesArraySafe());
            }
            fillLevels(asks, _updatedAsks);
            if (IncrementalUpdateCalculator.ExtractDomUpdates(false, ref _currentAsks, ref _updatedAsks, _changes))
            {
                _listener.on_depth_incr(_alias, false, _changes.GetPricesArraySafe(), _changes.GetSizesArraySafe());
            }
        }

        /// <summary>
        /// A trade quote already applied (same time, price and size) is skipped, since the
        /// subscription and the change events can both report the same last trade.
        /// </summary>
        public void TryOnTrade(CQG.ICQGQuote trade, int aggressor)
        {
            var price = priceToTicks(trade.Price);
            if (trade.Timestamp == _lastTradeTime && _lastTrade.Price == price && _lastTrade.Size == trade.Volume)
            {
                return;
            }
            _lastTradeTime = trade.Timestamp;
            _lastTrade = new PriceEntry(price, trade.Volume);
            _tradeAggregator.ApplyTrade(price, trade.Volume, aggressor);
        }

        /// <summary>
        /// Sends a snapshot only when the best bid or ask changed; an invalid side goes out as NaN
        /// with size 0.
        /// </summary>
        public void TryOnSnapshot(CQG.ICQGQuote bid, CQG.ICQGQuote ask)
        {
            var bidChanged = _bid.ApplyQuote(quoteTicks(bid), quoteSize(bid));
            var askChanged = _ask.ApplyQuote(quoteTicks(ask), quoteSize(ask));
            if (bidChanged | askChanged)
            {
                _tradeAggregator.ApplyDepth();
                _listener.on_snapshot(_alias, quotePrice(bid), quoteSize(bid), quotePrice(ask), quoteSize(ask));
            }
        }

        void ITradeListener.OnTrade(int price, int volume, int aggressor)
        {
            _listener.on_trade(_alias, price * _tickSize, volume, aggressor, 0);
        }

        private void fillLevels(CQG.ICQGDOMQuotes quotes, DomData levels)
        {
            // Invalid levels are left out, so the valid ones are packed best first.
            levels.Count = 0;
            for (var i = 0; i < quotes.Count; i++)
            {
                var quote = quotes[i];
                if (quote.IsValid)
                {
                    levels.Add(priceToTicks(quote.Price), quote.Volume);
                }
            }
        }

        private static bool isValid(CQG.ICQGQuote quote)
        {
            return quote != null && quote.IsValid;
        }

        private static double quotePrice(CQG.ICQGQuote quote)
        {
            return isValid(quote) ? quote.Price : double.NaN;
        }

        private static int quoteSize(CQG.ICQGQuote quote)
        {
            return isValid(quote) ? quote.Volume : 0;
        }

        private int quoteTicks(CQG.ICQGQuote quote)
        {
            return isValid(quote) ? priceToTicks(quote.Price) : 0;
        }

        private int priceToTicks(double price)
        {
            return (int)Math.Round(price / _tickSize);
        }
    }
}
