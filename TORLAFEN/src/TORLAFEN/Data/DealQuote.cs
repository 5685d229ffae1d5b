/*
 * Tagged records for a dealer quote: an identity, a state and an expiry time, plus up to two
 * bodies of bid and offer data. Each field's Tag number identifies it to the serializer, so
 * changing a number changes the encoded form.
 */
using System;
using System.ComponentModel;
using Microsoft.Win32;
using TORLAFEN.Protocol;
using ProtoSharp.Core;

namespace TORLAFEN.Data
{
    #region DealQuote
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class DealQuote
	{
        [Tag(1)]
        public string ID;

        [Tag(2)]
        public DealQuoteState State;

        [Tag(3)]
        public DateTime ValidUntil;

        [Tag(10)]
        public DealQuoteBody Data;

        [Tag(11)]
        public DealQuoteBody Data2;
    }

    /// <summary>
    /// Bid and offer figures with a settlement date; nullable fields left null are absent for that
    /// side.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class DealQuoteBody
    {

        [Tag(1)]
        public DateTime SettleDate;

        [Tag(11)]
        public double? BidPx;

        [Tag(12)]
        public double? OfferPx;

        [Tag(13)]
        public int? BidSize;

        [Tag(14)]
        public int? OfferSize;

        [Tag(15)]
        public double? BidSpotRate;

        [Tag(16)]
        public double? OfferSpotRate;

        [Tag(17)]
        public double? BidForwardPoints;

        [Tag(18)]
        public double? OfferForwardPoints;

        [Tag(19)]
        public int? MinBidSize;

        [Tag(20)]
        public int? MinOfferSize;

        [Tag(21)]
        public double? CombinedPtsBid;

        [Tag(22)]
        public double? CombinedPtsOffer;
    }
    #endregion
}
