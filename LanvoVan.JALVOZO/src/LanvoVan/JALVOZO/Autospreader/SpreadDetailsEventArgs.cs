/*
 * Completion data for a spread-details request: the base class carries any error, and this class
 * adds the instrument key the request was for.
 */
using System;
using System.ComponentModel;


namespace LanvoVan.JALVOZO.Autospreader
{
    public class SpreadDetailsEventArgs : RequestCompletedEventArgs
    {
        private InstrumentKey m_key;
        public SpreadDetailsEventArgs(System.Exception error, InstrumentKey key) : base(error)
        {
            this.m_key = key;
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public InstrumentKey Key
        {
            get { return m_key; }
        }
    }
}
