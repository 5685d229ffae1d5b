/*
 * Carries descriptive quote data: a description plus separate lists of name/value properties for
 * details, fundamentals, earnings per share, analyst recommendations, dividends, valuation ratios
 * and option statistics. Every entry is a QuoteDetailsProperty, so each section is a simple
 * name/value table whose order is the list order.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoSharp.Core;

namespace TORLAFEN.Data
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class QuoteDetailsProperty
    {
        [Tag(1)]
        public string Name;

        [Tag(2)]
        public string Value;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class QuoteDetails
    {
        [Tag(1)]
        public string Description;

        #region repeated fields

        [Tag(10)]
        public List<QuoteDetailsProperty> Details;

        [Tag(11)]
        public List<QuoteDetailsProperty> Fundamentals;

        [Tag(12)]
        public List<QuoteDetailsProperty> EarningsPerShare;

        [Tag(13)]
        public List<QuoteDetailsProperty> AnalystRecommendations;

        [Tag(14)]
        public List<QuoteDetailsProperty> DividendInformation;

        [Tag(15)]
        public List<QuoteDetailsProperty> KeyValuationRatios;

        [Tag(16)]
        public List<QuoteDetailsProperty> OptionStatistics;

        #endregion
    }
}
