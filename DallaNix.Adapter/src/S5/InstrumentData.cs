/*
 * Keeps per-contract market state and turns TORLAFEN price, trade and depth callbacks into integer
 * tick prices for S5Provider. Quotes update the best bid and ask, and a snapshot is sent only when
 * either one changes. Trades get an aggressor side and go to a TradeAggregator that holds this
 * object as its ITradeListener. Depth changes are compared with the last book sent, so only
 * changed levels go out. Prices become ticks on entry and are multiplied back by the tick size on
 * exit.
 */
using System;
using System.Collections.Generic;
using DallaNix.Adapter.Common;
using TORLAFEN.API;
using TORLAFEN.API.Bases;

namespace DallaNix.Adapter.S5
{
    internal sealed class InstrumentData : ITradeListener
    {
        private readonly TradeAggregator _tradeAggregator;
        private readonly S5Provider _listener;
        internal Subscription TicksSubscription { get; set; }

        private readonly double _tickSize;
        /// <summary>
        /// The last depth sent for each side, in ticks. It is replaced only when a comparison
        /// produced updates.
        /// </summary>
        private IPriceList _bids = new PriceListListAdapter();
        private IPriceList _asks = new PriceListListAdapter();
        /// <summary>
        /// The previous trade price and aggressor are carried between ticks, because each aggressor
        /// is computed from the one before.
        /// </summary>
        private double _lastTradePrice = double.NaN;
        private int _lastAggressor = 0;
        private PriceEntry _bid;
        private PriceEntry _ask;

        public InstrumentData(Contract aContract, S5Provider aListener)
        {
            _tradeAggregator = new TradeAggregator(this);
            Contract = aContract;
            _listener = aListener;
            _tickSize = aContract.TickSize;
            // Seeds the best bid and ask from the contract's current price; a null price is
            // skipped.
            OnPriceTick(Contract.CurrentPrice);
            OrderTracker = new OrderTracker {LastConnectTime = DateTime.UtcNow};
        }

        public Contract Contract { get; set; }

        public OrderTracker OrderTracker { get; private set; }

        public void OnPriceTick(Price aPrice)
        {
            if (aPrice == null)
            {
                return;
            }
            // Both sides are applied before the check, so neither update is lost; a snapshot goes
            // out if either side changed.
            var bidChanged = _bid.ApplyQuote(priceToTicks(aPrice.BidPrice), aPrice.BidVol);
            var askChanged = _ask.ApplyQuote(priceToTicks(aPrice.AskPrice), aPrice.AskVol);
            if (bidChanged | askChanged)
            {
                _tradeAggregator.ApplyDepth();
                _listener.OnSnapshot(Contract.Symbol, aPrice.BidPrice, aPrice.BidVol, aPrice.AskPrice, aPrice.AskVol);
            }
        }

        public void OnTicks(Ticks ticks)
        {
            // The price, volume, bid and ask lists are read in parallel by index, so they must all
            // have the same length.
            for (var i = 0; i != ticks.PriceList.Length; ++i)
            {
                var p = ticks.PriceList[i];
                var s = ticks.VolumeList[i];
                _lastAggressor = Aggressor.Calculate(p, ticks.BidPriceList[i], ticks.AskPriceList[i], _lastTradePrice, _lastAggressor);
                _lastTradePrice = p;
                _tradeAggregator.ApplyTrade(priceToTicks(p), s, _lastAggressor);
            }
            // The aggregator is asked to apply depth once, after the whole batch.
            _tradeAggregator.ApplyDepth();
        }

        public void OnDomChanged()
        {
            _tradeAggregator.ApplyDepth();
            var bidUpdates = new PriceListListAdapter(convertToPriceEntryList(Contract.DOM.BidLevels, Contract.DOM.BidSizes));
            int[] prices;
            int[] volumes;
            // Only levels that differ from the last book sent are produced. If there are none, the
            // stored book stays as it was.
            IncrementalUpdateCalculator.ExtractDomUpdates(_bids, bidUpdates, true, out prices, out volumes);
            if (prices.Length != 0)
            {
                _listener.OnDoM(Contract.Symbol, true, prices, volumes);
                _bids = bidUpdates;
            }
            var askUpdates = new PriceListListAdapter(convertToPriceEntryList(Contract.DOM.AskLevels, Contract.DOM.AskSizes));
            IncrementalUpdateCalculator.ExtractDomUpdates(_asks, askUpdates, false, out prices, out volumes);
            if (prices.Length != 0)
            {
                _listener.OnDoM(Contract.Symbol, false, prices, volumes);
                _asks = askUpdates;
            }
        }

        public double GetCurrentPrice(bool isBuySide)
        {
            // A buy prices at the ask and a sell at the bid, converted from ticks: 402 ticks at a
            // tick size of 0.25 gives 100.50.
            return _tickSize*(isBuySide ? _ask.Price : _bid.Price);
        }

        void ITradeListener.OnTrade(int price, int volume, int aggressor)
        {
            _listener.OnTrade(Contract.Symbol, price*_tickSize, volume, aggressor);
        }

        private IEnumerable<PriceEntry> convertToPriceEntryList(ValueList<float> aPrices, ValueList<uint> aVolumes)
        {
            for (var i = 0; i != aPrices.Length; ++i)
            {
                yield return new PriceEntry(priceToTicks(aPrices[i]), (int)aVolumes[i]);
            }
        }

        private int priceToTicks(double price)
        {
            // Rounds to the nearest tick. With a tick size of 0.25, 100.50 gives 402 and 100.60
            // (402.4) also gives 402.
            return (int)Math.Round(price/_tickSize);
        }
    }
}
