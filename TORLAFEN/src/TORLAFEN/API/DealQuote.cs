/*
 * Wraps a server deal quote for its subscription, exposing its state, expiry and both quote
 * bodies; Serialize hands back the same data object it was built from.
 */
using System;
using TORLAFEN.Data;

namespace TORLAFEN.API
{
    public class DealQuote
    {
        private readonly TORLAFEN.Data.DealQuote _dataQuote;
        /// <summary>
        /// Shared empty body used when the data lacks a first or second quote body, so QuoteData
        /// and QuoteData2 are never null.
        /// </summary>
        private static readonly DealQuoteBody Empty = new DealQuoteBody();
        private DealQuoteSubscription _subscription;
        private DealQuoteData _quoteData;
        private DealQuoteData _quoteData2;

        internal DealQuote(DealQuoteSubscription subscription, TORLAFEN.Data.DealQuote data)
        {
            _dataQuote = data;
            Subscription = subscription;
            QuoteData = new DealQuoteData(data.Data ?? Empty);
            QuoteData2 = new DealQuoteData(data.Data2 ?? Empty);
        }

        private DealQuoteBody Data
        {
            get { return _dataQuote.Data; }
        }

        public string ID
        {
            get { return _dataQuote.ID; }
        }

        public DealQuoteState State
        {
            get { return _dataQuote.State; }
        }

        public DealQuoteSubscription Subscription
        {
            get { return _subscription; }
            private set { _subscription = value; }
        }

        public DateTime ValidUntil
        {
            get { return _dataQuote.ValidUntil; }
        }

        public DealQuoteData QuoteData
        {
            get { return _quoteData; }
            private set { _quoteData = value; }
        }

        public DealQuoteData QuoteData2
        {
            get { return _quoteData2; }
            private set { _quoteData2 = value; }
        }

        public double? CombinedPtsBid
        {
            // Reads the raw Data rather than the wrapped QuoteData, so it yields null when the
            // quote has no first body.
            get { return Data != null ? Data.CombinedPtsBid : default(double?); }
        }

        public double? CombinedPtsOffer
        {
            get { return Data != null ? Data.CombinedPtsOffer : default(double?); }
        }

        public override string ToString()
        {
            // Prices here come from the first body only; QuoteData2 is not shown.
            return string.Format("Subscription: #{0}, Contract: {1}, BidPx: {2}, OfferPx: {3}", Subscription.ID, Subscription.Contract, QuoteData.BidPx, QuoteData.OfferPx);
        }

        internal TORLAFEN.Data.DealQuote Serialize()
        {
            // Returns the stored data object itself, not a copy, so changes to it show through
            // this wrapper.
            return _dataQuote;
        }
    }
}
