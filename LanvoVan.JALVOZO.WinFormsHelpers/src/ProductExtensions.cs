using System.Collections.Generic;

namespace LanvoVan.JALVOZO.WinFormsHelpers
{
	/// <summary>
	/// Extension methods for creating a <see cref="System.Windows.Forms.IDataObject"/> containing the <see cref="Product"/> instances.
	/// </summary>
	public static class ProductExtensions
	{
		/// <summary>
		/// Converts the given <see cref="Product"/>s into a <see cref="System.Windows.Forms.IDataObject"/> 
		/// that is then suitable to be placeed on the system's clipboard.
		/// </summary>
		/// <param name="self">The collection of <see cref="Product"/>s to convert.</param>
		/// <returns>A <see cref="System.Windows.Forms.DataObject"/> containing the <see cref="Product"/> instances.</returns>
		public static System.Windows.Forms.IDataObject ToDataObject(this IEnumerable<Product> self)
		{
            // A null collection returns null, not an empty data object.
            if (self == null) return null;
			List<ProductKey> keys = new List<ProductKey>();

			foreach(Product product in self)
			{
				// Only each product's key is stored, never the product itself.
				keys.Add(product.Key);
			}

			return keys.ToDataObject();
		}

		/// <summary>
		/// Converts this Product into a <see cref="System.Windows.Forms.IDataObject"/> suitable for placing on the clipboard.
		/// </summary>
        /// <returns>A <see cref="System.Windows.Forms.DataObject"/> containing the data for this Product.</returns>
		public static System.Windows.Forms.IDataObject ToDataObject(this Product self)
		{
            // Casting to object avoids any overloaded equality operator on Product during the null
            // test.
            if ((object)self == null) return null;

			// Uses the key overload so one product gives the same formats as a one-item
			// collection.
			return self.Key.ToDataObject();
		}
	}
}
