using System.Collections.Generic;
using LanvoVan.JALVOZO.Tradebook;
using LanvoVan.JALVOZO.Internal;
using WinFormsClientInternal = LanvoVan.JALVOZO.Internal.ClipboardSerializer;


namespace LanvoVan.JALVOZO.WinFormsHelpers.Internal
{
	/// <summary>
	/// Extension methods for internal use.  
	/// </summary>
	public static class DataObjectExtensions
	{
		/// <summary>
        /// Gets a list of <see cref="WinFormsClientInternal.ProductKeyInfo"/> objects based on the current format type in the data object.
		/// </summary>
		/// <param name="dataObject">The data object that contains the data to convert to <see cref="WinFormsClientInternal.ProductKeyInfo"/> objects.</param>
        /// <returns>A list of <see cref="WinFormsClientInternal.ProductKeyInfo"/> objects.</returns>
		public static IList<WinFormsClientInternal.ProductKeyInfo> GetProductKeysWithOriginInfo(this System.Windows.Forms.IDataObject dataObject)
        {
			// Create returns the interface type, so the shared extension is reachable without a
			// local variable; origin details come back together with each product key.
			return WinFormsDataObjectAdapter.Create(dataObject).GetProductKeysWithOriginInfo();
        }

        /// <summary>
        /// Gets a list of <see cref="WinFormsClientInternal.InstrumentKeyInfo"/> objects based on the current format type in the data object.
        /// </summary>
        /// <param name="dataObject">The data object that contains the data to convert to <see cref="WinFormsClientInternal.InstrumentKeyInfo"/> objects.</param>
        /// <returns>A list of <see cref="WinFormsClientInternal.InstrumentKeyInfo"/> objects.</returns>
		public static IList<WinFormsClientInternal.InstrumentKeyInfo> GetInstrumentKeysWithRoutingInfo(this System.Windows.Forms.IDataObject dataObject)
        {
			// Same path as the public key readers, but routing details are kept alongside each
			// instrument key.
			return WinFormsDataObjectAdapter.Create(dataObject).GetInstrumentKeysWithRoutingInfo();
        }
	}
}
