/*
 * Extends the public time-and-sales event arguments with inside-market snapshots. Each
 * TimeAndSalesInsideMarketData is a read-only list of field-id and integer-value pairs, and the
 * derived TimeAndSalesEventArgs carries a read-only list of those snapshots beside the trade data.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace LanvoVan.JALVOZO.Internal
{
    public struct TimeAndSalesPriceData
    {
        public TimeAndSalesPriceData(FieldId fieldId, int value)
            : this()
        {
            this.FieldId = fieldId;
            this.Value = value;
        }
        public FieldId FieldId
        {
            get;
            set;
        }

        public int Value
        {
            get;
            set;
        }
    }

    [System.Reflection.DefaultMember("Item")]
    public class TimeAndSalesInsideMarketData : ReadOnlyCollection<TimeAndSalesPriceData>
    {
        /// <summary>
        /// Wraps the given list without copying it, so later changes to that list show through.
        /// </summary>
        internal TimeAndSalesInsideMarketData(IList<TimeAndSalesPriceData> priceData) : base(priceData) { }
    }

    public class TimeAndSalesEventArgs : LanvoVan.JALVOZO.TimeAndSalesEventArgs
    {
        private ReadOnlyCollection<TimeAndSalesInsideMarketData> m_insideMarket;

        public TimeAndSalesEventArgs(Instrument instr, System.Exception error, IList<TimeAndSalesData> data, IList<TimeAndSalesInsideMarketData> insideMarket)
            : base(instr, error, data)
        {
            // A null insideMarket leaves InsideMarket null rather than empty. The data goes to the
            // base IList constructor, which rejects null.
            if (insideMarket != null)
                this.m_insideMarket = new ReadOnlyCollection<TimeAndSalesInsideMarketData>(insideMarket);
        }
        public ReadOnlyCollection<TimeAndSalesInsideMarketData> InsideMarket
        {
            get
            {
                return m_insideMarket;
            }
        }
    }
}
