using System.Collections.Generic;
using LanvoVan.JALVOZO.Internal;

namespace LanvoVan.JALVOZO.WinFormsHelpers
{
	/// <summary>
	/// Extension methods for creating a <see cref="System.Windows.Forms.IDataObject"/> containing the <see cref="InstrumentKey"/> instances.
	/// </summary>
	public static class InstrumentKeyExtensions
	{
		/// <summary>
		/// Converts the given <see cref="InstrumentKey"/>s into a <see cref="System.Windows.Forms.IDataObject"/> 
		/// that is then suitable to be placeed on the system's clipboard.
		/// </summary>
		/// <param name="self">The collection of <see cref="InstrumentKey"/>s to convert.</param>
		/// <returns>A <see cref="System.Windows.Forms.DataObject"/> containing the <see cref="InstrumentKey"/> instances.</returns>
		public static System.Windows.Forms.IDataObject ToDataObject(this IEnumerable<InstrumentKey> self)
		{
			// A fresh WinForms DataObject is created for every call, so nothing is shared with
			// earlier clipboard or drag data.
			System.Windows.Forms.IDataObject dataObject = new System.Windows.Forms.DataObject();
            // The adapter is held as the interface type because the shared serializer takes it by
            // ref and its members are implemented explicitly.
            TTDataObjectExtensions.ITTDataObject adapter = new WinFormsDataObjectAdapter(dataObject);
            // The serializer writes into the wrapped object, so the returned dataObject carries
            // the formats it set.
            self.InstrumentKeyToDataObject(ref adapter);

			return dataObject;
		}

		/// <summary>
		/// Converts this InstrumentKey into a <see cref="System.Windows.Forms.IDataObject"/> suitable for placing on the clipboard.
		/// </summary>
        /// <returns>A <see cref="System.Windows.Forms.DataObject"/> containing the data for this InstrumentKey.</returns>
		public static System.Windows.Forms.IDataObject ToDataObject(this InstrumentKey self)
		{
			// A single key is wrapped in a one-item list so single and multiple keys produce the
			// same formats.
			List<InstrumentKey> keys = new List<InstrumentKey>();
			keys.Add(self);
			return keys.ToDataObject();
		}
	}
}
