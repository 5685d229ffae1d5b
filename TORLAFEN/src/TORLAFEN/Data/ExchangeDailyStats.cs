/*
 * Daily exchange figures at a timestamp: a settlement price and open interest, each nullable so
 * either can be missing.
 */
using System;
using System.ComponentModel;
using TORLAFEN.Protocol;
using ProtoSharp.Core;

namespace TORLAFEN.Data
{
    #region ExchangeDailyStats
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ExchangeDailyStats
    {
        [Tag(1)]
        public DateTime Timestamp;

        [Tag(2)]
        public double? Settle;

        [Tag(3)]
        public uint? OpenInterest;
    }
    #endregion
}
