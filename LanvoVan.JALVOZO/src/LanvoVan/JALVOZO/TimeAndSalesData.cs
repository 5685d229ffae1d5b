/*
 * An immutable record of one trade: instrument, over-the-counter flag, price, quantity, direction
 * and timestamp, all fixed at construction and exposed through getters. The two counterparty
 * values cannot be passed in; the constructor sets both to -1.
 */
using System;
using System.Runtime.InteropServices;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Historical Time and Sales Information.
    /// </summary>
    public struct TimeAndSalesData
    {
        private bool m_IsOverTheCounter;
        private Price m_TradePrice;
        private int m_directBidCounterParty;
        private int m_directAskCounterParty;
        private Quantity m_TradeQuantity;
        private TradeDirection m_Direction;
        private Instrument m_Instrument;
        private DateTime m_Timestamp;

        public TimeAndSalesData(Instrument instrument,
                                [MarshalAs(UnmanagedType.U1)]bool isOverTheCounter,
                                Price tradePrice,
                                Quantity tradeQuantity,
                                TradeDirection direction,
                                DateTime timestamp)
        {
            m_IsOverTheCounter = isOverTheCounter;
            m_TradePrice = tradePrice;
            m_TradeQuantity = tradeQuantity;
            m_Direction = direction;
            m_Instrument = instrument;
            m_Timestamp = timestamp;
            // Both counterparties are -1 after this constructor, but default(TimeAndSalesData)
            // holds 0 in each, so both -1 and 0 appear where no counterparty was supplied.
            m_directBidCounterParty = -1;
            m_directAskCounterParty = -1;
        }

        public bool IsOverTheCounter 
        { 
            // Marshals the flag as a single byte, matching the constructor parameter.
            [return:MarshalAs(UnmanagedType.U1)]
            get { return m_IsOverTheCounter; } 
        }
        public Price TradePrice { get { return m_TradePrice; } }
        public Quantity TradeQuantity { get { return m_TradeQuantity; }}
        /// <summary>
        /// Returns the timestamp unchanged, so its DateTimeKind is whatever the caller supplied.
        /// </summary>
        public DateTime TimeStamp { get { return m_Timestamp; }}
        public TradeDirection Direction { get { return m_Direction; }}
        public int DirectAskCounterParty { get { return m_directAskCounterParty; } }
        
        public int DirectBidCounterParty { get { return m_directBidCounterParty; } }

        public Instrument Instrument { get { return this.m_Instrument; } }
    }
}
