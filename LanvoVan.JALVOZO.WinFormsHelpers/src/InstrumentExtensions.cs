using System.Collections.Generic;

namespace LanvoVan.JALVOZO.WinFormsHelpers
{
	/// <summary>
	/// Extension methods for creating a <see cref="System.Windows.Forms.IDataObject"/> containing the <see cref="Instrument"/> instances.
	/// </summary>
	public static class InstrumentExtensions
	{
		/// <summary>
		/// Converts the given <see cref="Instrument"/>s into a <see cref="System.Windows.Forms.IDataObject"/> 
		/// that is then suitable to be placeed on the system's clipboard.
		/// </summary>
		/// <param name="self">The collection of <see cref="Instrument"/>s to convert.</param>
		/// <returns>A <see cref="System.Windows.Forms.DataObject"/> containing the <see cref="Instrument"/> instances.</returns>
		public static System.Windows.Forms.IDataObject ToDataObject(this IEnumerable<Instrument> self)
		{
            // A null collection gives null instead of an empty data object; callers must check
            // before using the result.
            if (self == null) return null;
			List<InstrumentKey> keys = new List<InstrumentKey>();

			foreach(Instrument instrument in self)
			{
				// Only keys are copied, so the data object never holds the instruments themselves.
				keys.Add(instrument.Key);
			}

			return keys.ToDataObject();
		}

		/// <summary>
		/// Converts this Instrument into a <see cref="System.Windows.Forms.IDataObject"/> suitable for placing on the clipboard.
		/// </summary>
        /// <returns>A <see cref="System.Windows.Forms.DataObject"/> containing the data for this Instrument.</returns>
		public static System.Windows.Forms.IDataObject ToDataObject(this Instrument self)
		{
            // The object cast keeps any overloaded equality operator on Instrument out of the null
            // test.
            if ((object)self == null) return null;

			// Delegates to the key overload, so one instrument yields the same formats as a
			// one-item collection.
			return self.Key.ToDataObject();
		}
	}
}
