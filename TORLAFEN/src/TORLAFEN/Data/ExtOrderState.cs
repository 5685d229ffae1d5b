using System.ComponentModel;
using System.Xml.Serialization;

using ProtoSharp.Core;

namespace TORLAFEN.Data {
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class ExtOrderState : OrderChild	{
		/// <summary>
		/// Tags start at 11 here; numbers must stay fixed to read previously serialized states.
		/// </summary>
		[Tag(11)]
		public int TotalQty; // Total Quantity
		[Tag(12)]
		public int FilledQty; // Quantity Filled
		[Tag(13)]
		public double AvgPrice; // Average Price of the Fills
	}
}
