using System;
using TORLAFEN.Data;

namespace TORLAFEN.API {
    /// <summary>
    /// Every property reads through to the wrapped DealQuoteBody on each access. Values are never
    /// cached here, so they follow whatever that body holds. Only SettleDate is non-nullable; the
    /// sizes and prices may be null.
    /// </summary>
    public class DealQuoteData {
        private readonly DealQuoteBody _data;
        /// <summary>
        /// The data must not be null, or every property getter throws a NullReferenceException.
        /// </summary>
        internal DealQuoteData(DealQuoteBody data) {
            _data = data;
        }

        /// <summary>
        /// Buy quote size
        /// </summary>
        public int? BidSize { get { return _data.BidSize; } }
        /// <summary>
        /// Buy quote minimum size
        /// </summary>
        public int? MinBidSize { get { return _data.MinBidSize; } }
        /// <summary>
        /// Sell quote size
        /// </summary>
        public int? OfferSize { get { return _data.OfferSize; } }
        /// <summary>
        /// Sell quote minimum size
        /// </summary>
        public int? MinOfferSize { get { return _data.MinOfferSize; } }
        /// <summary>
        /// Buy quote on FX Deal = Fix All Quote or Floating Rate Deposit Quote = NPV
        /// </summary>
        public double? BidPx { get { return _data.BidPx; } }
        /// <summary>
        /// Sell quote on FX Deal = Fix All Quote or Floating Rate Deposit Quote = NPV
        /// </summary>
        public double? OfferPx { get { return _data.OfferPx; } }
        /// <summary>
        /// Buy quote forward points
        /// </summary>
        public double? BidForwardPoints { get { return _data.BidForwardPoints; } }
        /// <summary>
        /// Sell quote forward points
        /// </summary>
        public double? OfferForwardPoints { get { return _data.OfferForwardPoints; } }
        /// <summary>
        /// Buy quote spot rate
        /// </summary>
        public double? BidSpotRate { get { return _data.BidSpotRate; } }
        /// <summary>
        /// Sell quote spot rate
        /// </summary>
        public double? OfferSpotRate { get { return _data.OfferSpotRate; } }
        /// <summary>
        /// Settlement date
        /// </summary>
        public DateTime SettleDate { get { return _data.SettleDate; } }
    }
}
