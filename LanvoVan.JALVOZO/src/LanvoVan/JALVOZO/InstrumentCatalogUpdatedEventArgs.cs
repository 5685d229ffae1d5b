using System;
using System.Collections.Generic;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Provides information about an update in an %Instrument catalog.
    /// </summary>
    public class InstrumentCatalogUpdatedEventArgs : CatalogUpdatedEventArgs<Instrument>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InstrumentCatalogUpdatedEventArgs"/> class.
        /// </summary>
        /// <param name="delta">The subset of instruments in the catalog that have been updated.</param>
        public InstrumentCatalogUpdatedEventArgs(ICollection<Instrument> delta)
            : base(null, delta)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="InstrumentCatalogUpdatedEventArgs"/> class.
        /// </summary>
        /// <param name="error">If not null, an <see cref="System.Exception"/> that contains an error message.</param>
        /// <param name="delta">The subset of instruments in the catalog that have been updated.</param>
        public InstrumentCatalogUpdatedEventArgs(Exception error, ICollection<Instrument> delta)
            : base(error, delta)
        { }
    }
}
