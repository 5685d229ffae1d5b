using System;
using System.Collections.Generic;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Provides information about an update in a product catalog.
    /// </summary>
    public class ProductCatalogUpdatedEventArgs : CatalogUpdatedEventArgs<Product>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProductCatalogUpdatedEventArgs"/> class.
        /// </summary>
        /// <param name="delta">The subset of products in the catalog that have been updated.</param>
        public ProductCatalogUpdatedEventArgs(ICollection<Product> delta)
            : base(null, delta)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductCatalogUpdatedEventArgs"/> class.
        /// </summary>
        /// <param name="error">If not null, an <see cref="System.Exception"/> that contains an error message.</param>
        /// <param name="delta">The subset of products in the catalog that have been updated.</param>
        public ProductCatalogUpdatedEventArgs(Exception error, ICollection<Product> delta)
            : base(error, delta)
        { }
    }
}
