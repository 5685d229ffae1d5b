/*
 * Exception reported when an instrument lookup fails, with a default message of "Instrument not
 * found."
 */
using System;

namespace LanvoVan.JALVOZO
{
    public class InstrumentNotFoundException : Exception
    {
        public InstrumentNotFoundException(string errorMsg)
            : base(errorMsg)
        {
        }

        public InstrumentNotFoundException()
            : base("Instrument not found.")
        {
        }
    }
}
