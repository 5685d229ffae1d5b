/*
 * Event data for changes in spread tradability and connection data. The internal classes identify
 * the connection by FeedConnectionKey, while the public class carries the OrderFeed itself. Each
 * class fixes its values at construction and exposes them read-only.
 */
using System;
using System.ComponentModel;

using ttapicpp;

namespace LanvoVan.JALVOZO.Autospreader
{
    /// <summary>
    /// Pairs the tradable flag with the feed connection key it applies to, for internal listeners.
    /// </summary>
    internal class InternalTradableStatusChangedEventArgs : System.EventArgs
    {
        private FeedConnectionKey m_feedConnectionKey;
        private Boolean m_value;

        public InternalTradableStatusChangedEventArgs(FeedConnectionKey feedConnectionKey, Boolean value)
        {
            this.m_feedConnectionKey = feedConnectionKey;
            this.m_value = value;
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public FeedConnectionKey FeedConnectionKey
        {
            get { return m_feedConnectionKey; }
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Boolean Value
        {
            get { return m_value; }
        }
    }

    /// <summary>
    /// Public counterpart that names the OrderFeed instead of its connection key; Value is the new
    /// tradable state.
    /// </summary>
    public class TradableStatusChangedEventArgs : System.EventArgs
    {
        private OrderFeed m_orderFeed;
        private Boolean m_value;

        public TradableStatusChangedEventArgs(OrderFeed orderFeed, Boolean value)
        {
            this.m_orderFeed = orderFeed;
            this.m_value = value;
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public OrderFeed OrderFeed
        {
            get { return m_orderFeed; }
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Boolean Value
        {
            get { return m_value; }
        }
    }

    /// <summary>
    /// Carries only the connection key, so the changed data itself is not part of the event.
    /// </summary>
    internal class InternalConnectionDataChangedEventArgs : System.EventArgs
    {
        private FeedConnectionKey m_feedConnectionKey;

        public InternalConnectionDataChangedEventArgs(FeedConnectionKey feedConnectionKey)
        {
            this.m_feedConnectionKey = feedConnectionKey;
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public FeedConnectionKey FeedConnectionKey
        {
            get { return m_feedConnectionKey; }
        }
    }
}
