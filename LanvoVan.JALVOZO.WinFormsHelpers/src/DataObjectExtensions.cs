using System.Collections.Generic;
using System.Windows.Forms; // for IDataObject
using LanvoVan.JALVOZO.Internal;

namespace LanvoVan.JALVOZO.WinFormsHelpers
{
	/// <summary>
	/// Extension methods for working with instrument and product data inside of a <see cref="System.Windows.Forms.IDataObject"/>.
	/// </summary>
	public static class DataObjectExtensions
	{
		/// <summary>
		/// Indicates whether the data object contains information about one or more <see cref="InstrumentKey">InstrumentKeys</see>.
		/// </summary>
		/// <param name="dataObject">The data object to check for a set of <see cref="InstrumentKey">InstrumentKeys</see>.</param>
		/// <returns><c>true</c> if the data object contains information about <see cref="InstrumentKey">InstrumentKeys</see>; otherwise <c>false</c>.</returns>
		public static bool HasInstrumentKeys(this IDataObject dataObject)
        {
            // A new adapter per call is cheap and holds no state, so nothing needs caching between
            // checks.
            // The interface-typed variable is needed to reach the shared HasInstrumentKeys
            // extension, which targets ITTDataObject.
            TTDataObjectExtensions.ITTDataObject ttDataObject = new WinFormsDataObjectAdapter(dataObject);
            // The answer depends entirely on the formats the shared serializer recognises in the
            // wrapped object.
            return ttDataObject.HasInstrumentKeys();
        }

		/// <summary>
		/// Indicates whether the data object contains information about one or more <see cref="ProductKey">ProductKeys</see>.
		/// </summary>
		/// <param name="dataObject">The data object to check for a set of <see cref="ProductKey">ProductKeys</see>.</param>
		/// <returns><c>true</c> if the data object contains information about <see cref="ProductKey">ProductKeys</see>; otherwise <c>false</c>.</returns>
		public static bool HasProductKeys(this IDataObject dataObject)
        {
            // The adapter only forwards calls, so building one per check keeps the data object
            // unchanged.
            // Assigned to the interface type because the product checks are extension methods on
            // ITTDataObject.
            TTDataObjectExtensions.ITTDataObject ttDataObject = new WinFormsDataObjectAdapter(dataObject);
            return ttDataObject.HasProductKeys();
        }
  
		/// <summary>
		/// Gets an IList of <see cref="ProductKey"/> objects based on the current format type in the data object.
		/// </summary>
		/// <param name="dataObject">The data object that contains the data to convert to <see cref="ProductKey"/> objects.</param>
		/// <returns>An IList of <see cref="ProductKey"/> objects.</returns>
		public static IList<ProductKey> GetProductKeys(this IDataObject dataObject)
        {
            // Reading goes through the same adapter as writing, so keys produced by ToDataObject
            // can be read back here.
            // Interface typing lets the shared GetProductKeys extension be found on the adapter.
            TTDataObjectExtensions.ITTDataObject ttDataObject = new WinFormsDataObjectAdapter(dataObject);
            return ttDataObject.GetProductKeys();
        }

        /// <summary>
        /// Gets an IList of <see cref="InstrumentKey"/> objects based on the current format type in the data object.
        /// </summary>
        /// <param name="dataObject">The data object that contains the data to convert to <see cref="InstrumentKey"/> objects.</param>
        /// <returns>An IList of <see cref="InstrumentKey"/> objects.</returns>
		public static IList<InstrumentKey> GetInstrumentKeys(this IDataObject dataObject)
        {
            // Uses the same adapter as the write path so round-tripped instrument keys use
            // matching formats.
            // Assigned to the interface type so the shared GetInstrumentKeys extension applies.
            TTDataObjectExtensions.ITTDataObject ttDataObject = new WinFormsDataObjectAdapter(dataObject);
            return ttDataObject.GetInstrumentKeys();
        }
	}
}
