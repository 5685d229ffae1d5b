using TORLAFEN.Data;

namespace TORLAFEN.API
{
	///<summary>Extended data for fills.</summary>
	public class FillExtendedData
	{
		private Fill _fill; // parent fill
		private Order _osmChild; // the child order that generated parent fill

		internal FillExtendedData() {}

		internal FillExtendedData(Fill fill, Order osmChild)
		{
			_fill = fill;
			_osmChild = osmChild;
		}
		public Fill Fill
		{
			get { return _fill; }
		}
		///<summary>The child order that generated parent fill.</summary>
		public Order OsmChild
		{
			get { return _osmChild; }
		}

		internal Data.FillExtendedData Serialize()
		{
			// Needs Fill and Fill.Order to be set. A missing OsmChild is sent as ID 0.
			return new Data.FillExtendedData {
				OrderID = this.Fill.Order.ID, 
				ID = this.Fill.ID,
				OsmChildID = OsmChild == null ? 0 : OsmChild.ID};
		}

		internal void Deserialize(Data.FillExtendedData data, Core core)
		{
			// Null data leaves both links as they were.
			if (data == null)
				return;
			_osmChild = core.Orders[data.OsmChildID];
			var parentOrder = core.Orders[data.OrderID];
			// The fill is resolved only when the parent order is found. Otherwise _fill keeps its
			// previous value.
			if (parentOrder != null)
				_fill = parentOrder.Fills[data.FillID];
		}

		/// <summary>
		/// Create a copy of the current instance.
		/// </summary>
		public FillExtendedData Clone()
		{
			FillExtendedData clone = new FillExtendedData(Fill, OsmChild);
			return clone;
		}
	}
}
