using System.Collections.Generic;
using LanvoVan.JALVOZO.Internal;

namespace LanvoVan.JALVOZO.WinFormsHelpers
{
	/// <summary>
	/// Extension methods for creating a <see cref="System.Windows.Forms.IDataObject"/> containing the <see cref="ProductKey"/> instances.
	/// </summary>
	public static class ProductKeyExtensions
	{
		/// <summary>
		/// Converts the given <see cref="ProductKey"/>s into a <see cref="System.Windows.Forms.IDataObject"/> 
		/// that is then suitable to be placeed on the system's clipboard.
		/// </summary>
		/// <param name="self">The collection of <see cref="ProductKey"/>s to convert.</param>
		/// <returns>A <see cref="System.Windows.Forms.DataObject"/> containing the <see cref="ProductKey"/> instances.</returns>
		public static System.Windows.Forms.IDataObject ToDataObject(this IEnumerable<ProductKey> self)
		{
			// A new DataObject per call keeps each product copy independent of any earlier one.
			System.Windows.Forms.IDataObject dataObject = new System.Windows.Forms.DataObject();
            // Typed as the interface because the serializer takes a ref of that type and the
            // adapter's members are explicit.
            TTDataObjectExtensions.ITTDataObject adapter = new WinFormsDataObjectAdapter(dataObject);
            // Filling happens through the adapter; the returned dataObject is the same instance it
            // wraps.
            self.ProductKeyToDataObject(ref adapter);

			return dataObject;
		}

		/// <summary>
		/// Converts this ProductKey into a <see cref="System.Windows.Forms.IDataObject"/> suitable for placing on the clipboard.
		/// </summary>
        /// <returns>A <see cref="System.Windows.Forms.DataObject"/> containing the data for this ProductKey.</returns>
		public static System.Windows.Forms.IDataObject ToDataObject(this ProductKey self)
		{
			// One key goes through the list overload so a single product key is written in the
			// same form as a set.
			List<ProductKey> keys = new List<ProductKey>();
			keys.Add(self);
			return keys.ToDataObject();
		}
	}
}
