/*
 * Event data for a time-and-sales update: the instrument, an optional error and the trades as a
 * read-only list. Constructors that take an IList wrap it in a new ReadOnlyCollection, while those
 * that take a ReadOnlyCollection store it as given.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using LanvoVan.JALVOZO;

namespace LanvoVan.JALVOZO
{
    public class TimeAndSalesEventArgs : System.EventArgs
    {
        private ReadOnlyCollection<TimeAndSalesData> m_data;
        private System.Exception m_error;
        private Instrument m_instrument;

        public TimeAndSalesEventArgs(Instrument instr, System.Exception error, IList<TimeAndSalesData> data)
        {
            this.m_instrument = instr;
            // The wrapper is a view, not a copy, and a null list throws ArgumentNullException
            // here.
            this.m_data = new ReadOnlyCollection<TimeAndSalesData>(data);
            this.m_error = error;
        }

        public TimeAndSalesEventArgs(Instrument instr, System.Exception error, ReadOnlyCollection<TimeAndSalesData> data)
        {
            this.m_instrument = instr;
            // Stored as passed, so null data leaves Data null.
            this.m_data = data;
            this.m_error = error;
        }

        public TimeAndSalesEventArgs(Instrument instr, IList<TimeAndSalesData> data)
        {
            // The two constructors without an error argument leave Error null.
            this.m_instrument = instr;
            this.m_data = new ReadOnlyCollection<TimeAndSalesData>(data);
        }

        public TimeAndSalesEventArgs(Instrument instr, ReadOnlyCollection<TimeAndSalesData> data)
        {
            this.m_instrument = instr;
            this.m_data = data;
        }
        public System.Exception Error
        {
            get
            {
                return this.m_error;
            }
        }
        public ReadOnlyCollection<TimeAndSalesData> Data
        {
            get
            {
                return this.m_data;
            }
        }
        public Instrument Instrument
        {
            get
            {
                return m_instrument;
            }
        }
    }
}
