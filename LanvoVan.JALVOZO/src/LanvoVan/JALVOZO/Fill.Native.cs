using System;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// The native fill behind a Fill: the record's first field points at the core's fill, whose
    /// series fill, inbound message and confirmation message hold the values the properties read.
    /// </summary>
    public unsafe partial class Fill
    {
        internal Fill(Session session, boost.FillRecord* fill)
        {
            m_Session = session;
            m_fill = new NativeFillHandle(fill);
            m_InstrumentDetails = new FillInstrumentDetails(this);
            m_FeedConnectionKey = new InternalFeedConnectionKey(uKey->gateway_id, GatewayFeed.Fill);
        }

        private OrderFeedHandling.Fill* uKey => *(OrderFeedHandling.Fill**)m_fill.GetRef();

        private norreza.SeriesFill uSeriesFill => uKey->series_fill;

        private norreza.SeriesFill uCounterSeriesFill => uKey->counter_series_fill;

        private norreza.InboundMessage inMessage => uKey->inbound_message;

        private norreza.ConfirmationMessage uConfirmationMessage => uKey->confirmation_message;

        private int uMessageVersion => uKey->message_version;

        private static DateTime ToDateTime(long ticks)
        {
            return ticks <= 0 ? DateTime.MinValue : new DateTime(ticks);
        }

        private string ToManagedString(sbyte* value)
        {
            return value != null ? new string(value) : string.Empty;
        }

        public Quantity Quantity => new Quantity(InstrumentDetails, uSeriesFill.fill_qty);

        public Price MatchPrice => new Price(InstrumentDetails, uSeriesFill.match_price);

        public BuySell BuySell => uSeriesFill.buy_sell;

        public OpenClose OpenClose => uSeriesFill.open_close;

        public string AccountName => ToManagedString(uSeriesFill.account);

        /// <summary>
        /// The key of the spread whose leg or synthetic order this fill belongs to; empty otherwise.
        /// </summary>
        public string SpreadId => ToManagedString(uSeriesFill.spread_id);

        public DateTime ClearingDate => ToDateTime(uSeriesFill.clearing_date);

        public DateTime TransactionDateTime => ToDateTime(uSeriesFill.transaction_time);

        private int calcHashCode()
        {
            return ToManagedString(uSeriesFill.fill_key).GetHashCode();
        }

        /// <summary>
        /// Fills are equal when the core gives them the same fill key.
        /// </summary>
        private bool fillsEqual(boost.FillRecord* other)
        {
            OrderFeedHandling.Fill* otherFill = *(OrderFeedHandling.Fill**)other;
            return ToManagedString(uSeriesFill.fill_key) == ToManagedString(otherFill->series_fill.fill_key);
        }

        private bool getConfirmStatus() => uKey->confirmed;

        private bool isAutospreaderLegFill() => NativeModule.IsAutospreaderLegFill(uKey);

        private bool isAutospreaderSyntheticFill() => NativeModule.IsAutospreaderSyntheticFill(uKey);

        private bool isSSEChildFill() => NativeModule.IsSSEChildFill(uKey);

        private bool isSniperLeg() => NativeModule.IsSniperLegFill(uKey);

        private bool isHedge() => NativeModule.IsHedgeFill(uKey);

        private bool isQuoting() => NativeModule.IsQuotingFill(uKey);

        private bool isExchangeSpreadLegFill() => NativeModule.IsExchangeSpreadLegFill(uKey);

        /// <summary>
        /// The fill in the form the core writes to its log.
        /// </summary>
        internal string ToStringInCoreLogFormat()
        {
            return string.Format("Fill[key={0} sok={1} qty={2} price={3}]", ToManagedString(uSeriesFill.fill_key), SiteOrderKey, uSeriesFill.fill_qty, uSeriesFill.match_price);
        }
    }
}
