/*
 * Turns price-feed callbacks for one contract into listener events tagged with an alias. OnTrade
 * classifies the aggressor against the stored best quotes and passes tick prices to a
 * TradeAggregator, which calls back through ITradeListener.OnTrade, where ticks become decimal
 * prices. OnDepth rebuilds each side of the book in scratch DomData and sends only the level
 * changes that IncrementalUpdateCalculator finds. It also sends a top-of-book snapshot when level
 * 0 of either side moved. Best bid and ask are set only in OnDepth, so a trade that arrives before
 * the first depth update is classified against their initial values.
 */
using DallaNix.Adapter.Common;
using TAPriceEngineAPIWrapper;
using TAWireTypesCPPWrapper;

namespace DallaNix.Adapter.Ta
{
    internal sealed class InstrumentData : ITradeListener
    {
        private const int MaxDomDepth = 10;

        private readonly TradeAggregator _tradeAggregator;
        private readonly ITaListener _listener;
        private readonly string _alias;

        private PriceEntry _bestBid;
        private PriceEntry _bestAsk;

        /// <summary>
        /// The current and updated books are not readonly because ExtractDomUpdates takes them by
        /// ref and may reassign either field.
        /// </summary>
        private DomData _currentBids = new DomData(MaxDomDepth);
        private DomData _updatedBids = new DomData(MaxDomDepth);
        private DomData _currentAsks = new DomData(MaxDomDepth);
        private DomData _updatedAsks = new DomData(MaxDomDepth);
        /// <summary>
        /// One change buffer serves both sides. The bid changes are sent to the listener before the
        /// ask pass refills it.
        /// </summary>
        private readonly DomData _changes = new DomData(20);

        public InstrumentData(ITaListener listener, WireContractWrapper contract, string alias)
        {
            _tradeAggregator = new TradeAggregator(this);

            _listener = listener;

            Contract = contract;
            _alias = alias;
        }

        public WireContractWrapper Contract { get; private set; }

        public void OnTrade(WirePriceWrapper price)
        {
            int aggressor = Common.Aggressor.Calculate(price.TicksToDecimal(price.LastPrice),
                                                       price.TicksToDecimal(_bestBid.Price),
                                                       price.TicksToDecimal(_bestAsk.Price));
            _tradeAggregator.ApplyTrade(price.LastPrice, price.LastSize, aggressor);
        }

        public void OnDepth(WirePriceWrapper price)
        {
            // The aggregator is told of each depth update before the book is read, whether or not
            // anything in the book changed.
            _tradeAggregator.ApplyDepth();
            int depth = price.MaxDepth;
            _updatedBids.Count = depth;
            bool bidChanged = false;
            for (short i = 0; i < depth; ++i)
            {
                int bidValue;
                ushort bidQuantity;

                price.GetBid(i, out bidValue, out bidQuantity);

                _updatedBids.Prices[i] = bidValue;
                _updatedBids.Sizes[i] = bidQuantity;

                // Only level 0 updates the best bid, and bidChanged records whether that quote
                // changed.
                if (i == 0)
                {       
                    bidChanged = _bestBid.ApplyQuote(bidValue, bidQuantity);
                    
                }
            }
            // Prices stay in ticks for these increments; only the snapshot below converts them to
            // decimals.
            if (IncrementalUpdateCalculator.ExtractDomUpdates(true, ref _currentBids, ref _updatedBids, _changes))
            {
                _listener.on_depth_incr(_alias, true, _changes.GetPricesArraySafe(), _changes.GetSizesArraySafe());
            }

            depth = price.MaxDepth;
            _updatedAsks.Count = depth;
            bool askChanged = false;
            for (short i = 0; i < depth; ++i)
            {
                int askValue;
                ushort askQuantity;

                price.GetAsk(i, out askValue, out askQuantity);
                _updatedAsks.Prices[i] = askValue;
                _updatedAsks.Sizes[i] = askQuantity;
                if (i == 0)
                {
                    askChanged = _bestAsk.ApplyQuote(askValue, askQuantity);
                }
            }
            if (IncrementalUpdateCalculator.ExtractDomUpdates(false, ref _currentAsks, ref _updatedAsks, _changes))
            {
                _listener.on_depth_incr(_alias, false, _changes.GetPricesArraySafe(), _changes.GetSizesArraySafe());
            }
            // A snapshot is sent only when ApplyQuote reported a change at level 0 on either side.
            // Changes at deeper levels reach the listener only as increments.
            if (bidChanged || askChanged)
            {
                _listener.on_snapshot(_alias,
                    price.TicksToDecimal(_bestBid.Price), _bestBid.Size,
                    price.TicksToDecimal(_bestAsk.Price), _bestAsk.Size);
            }
       }

        void ITradeListener.OnTrade(int price, int volume, int aggressor)
        {
            // The aggregator calls this with tick prices, and Contract converts them to decimals
            // here; the last argument is always 0.
            _listener.on_trade(_alias, Contract.TicksToDecimal(price), volume, aggressor, 0);
        }

        /// <summary>
        /// A buy is priced at the best ask and a sell at the best bid, both returned in ticks.
        /// </summary>
        public int GetMarketPrice(bool isBuy)
        {
            if (!isBuy)
                return _bestBid.Price;
            else
                return _bestAsk.Price;
        }
    }
}
