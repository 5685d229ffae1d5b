/*
 * Adapts price, depth and time-and-sales updates for one instrument into listener events tagged
 * with an alias made of the market name and the full instrument name. Prices arrive as doubles and
 * are turned into integer ticks by dividing by the pip size and rounding, so the TradeAggregator
 * and the DOM diffing work on integers. ITradeListener.OnTrade multiplies by the pip size again
 * when the aggregator reports a trade. OnDepth and OnSnapshot both notify the aggregator, but only
 * OnDepth rebuilds the book and sends incremental changes for each side. The subscription
 * properties are stored for callers and are not read by this class.
 */
using System;
using DallaNix.Adapter.Common;
using LanvoVan.JALVOZO;

namespace DallaNix.Adapter.Tt
{
    internal sealed class InstrumentData : ITradeListener
    {
        private const int MaxDomDepth = 32;

        private readonly TradeAggregator _tradeAggregator;
        private readonly ITtListener _listener;
        private readonly string _alias;
        /// <summary>
        /// This is the price increment used for tick conversion. For example, with 0.25 a price of
        /// 101.75 becomes 407 ticks, and 407 maps back to 101.75.
        /// </summary>
        private readonly double _pips;

        private DomData _currentBids = new DomData(MaxDomDepth);
        private DomData _updatedBids = new DomData(MaxDomDepth);
        private DomData _currentAsks = new DomData(MaxDomDepth);
        private DomData _updatedAsks = new DomData(MaxDomDepth);
        /// <summary>
        /// One change buffer, twice the book depth, serves both sides. The bid changes are sent
        /// before the ask pass overwrites it.
        /// </summary>
        private readonly DomData _changes = new DomData(64);

        public InstrumentData(Instrument instrument,  ITtListener listener, double pips)
        {
            Instrument = instrument;
            _tradeAggregator = new TradeAggregator(this);
            _listener = listener;
            _pips = pips;

            _alias = instrument.Product.Market.Name + " " + instrument.InstrumentDetails.GetFormattedName(InstrumentNameFormat.Full);
        }

        public string Alias
        {
            get
            {
                return _alias;
            }
        }

        public Instrument Instrument { get; private set; }

        public PriceSubscription PriceSubscription { get; set; }
        public TimeAndSalesSubscription TimeAndSalsSubscription { get; set; }
        public PriceSubscription DepthSubscription { get; set; }
        public LanvoVan.JALVOZO.Tradebook.TradeSubscription TradeSubscription { get; set; }
 
        public void OnTrade(double price, int volume, int aggressor)
        {
            // Rounding to the nearest tick absorbs floating-point error in the incoming double
            // before the aggregator compares prices.
            _tradeAggregator.ApplyTrade((int)Math.Round(price / _pips), volume, aggressor);
        }

        public void OnSnapshot()
        {           
            _tradeAggregator.ApplyDepth();

        }

        public void OnDepth(PriceSubscriptionFields fields)
        {
            _tradeAggregator.ApplyDepth();

            int depth = fields.GetLargestCurrentDepthLevel(FieldId.DirectBidPrice);
            _updatedBids.Count = depth;

            // Invalid levels are skipped and later valid ones are packed down, so validSize is the
            // next free slot and Count ends at the number of valid levels. For example, depth 5
            // with level 2 invalid gives Count 4 with entries in slots 0 to 3.
            int validSize = 0;
            for (int i = 0; i < depth; i++)
            {
                PriceField priceField = fields.GetDirectBidPriceField(i);
                QuantityField quantityField = fields.GetDirectBidQuantityField(i);
                
                if (priceField.Value.IsValid && quantityField.Value.IsValid)
                {             
                    _updatedBids.Prices[validSize] = (int)Math.Round(priceField.Value.ToDouble() / _pips);
                    _updatedBids.Sizes[validSize] = quantityField.Value.ToInt();
                    validSize++;
                }
                else
                {
                    _updatedBids.Count--;
                }
            }           
            // _currentBids and _updatedBids are passed by ref and may be reassigned, which is why
            // they are not readonly.
            if (IncrementalUpdateCalculator.ExtractDomUpdates(true, ref _currentBids, ref _updatedBids, _changes))
            {
                _listener.on_depth_incr(_alias, true, _changes.GetPricesArraySafe(), _changes.GetSizesArraySafe());
            }
            // The ask side uses its own deepest level, which can differ from the bid depth.
            int ask_depth = fields.GetLargestCurrentDepthLevel(FieldId.DirectAskPrice);
            _updatedAsks.Count = ask_depth;
            validSize = 0;
            for (int i = 0; i < ask_depth; i++)
            {
                PriceField priceField = fields.GetDirectAskPriceField(i);
                QuantityField quantityField = fields.GetDirectAskQuantityField(i);
                if (priceField.Value.IsValid && quantityField.Value.IsValid)
                {
                    _updatedAsks.Prices[validSize] = (int)Math.Round(priceField.Value.ToDouble() / _pips);
                    _updatedAsks.Sizes[validSize] = quantityField.Value.ToInt();
                    validSize++;
                }
                else
                {
                    _updatedAsks.Count--;
                }
            }
            if (IncrementalUpdateCalculator.ExtractDomUpdates(false, ref _currentAsks, ref _updatedAsks, _changes))
            {
                _listener.on_depth_incr(_alias, false, _changes.GetPricesArraySafe(), _changes.GetSizesArraySafe());
            }
        }

        void ITradeListener.OnTrade(int price, int volume, int aggressor)
        {
            // Converts the aggregator's tick price back to a double; the last argument is always
            // 0.
            _listener.on_trade(_alias, price * _pips, volume, aggressor, 0);

        }


    }
}
