/*
 * Holds the optional extra data attached to an order for special order types: iceberg, trailing
 * stop (plain and equity), volume-based stop and GTX. Each concrete class turns itself into the
 * wire object through Serialize, checks an order draft through Validate, and copies itself through
 * Clone. Going the other way, CreateInstance turns a received OrderExtendedData into the matching
 * class by finding its first filled-in sub-object. Validate reports the first rule that fails by
 * throwing a plain Exception with a message. ToString builds display text, and the trailing stop
 * classes use the contract from Version to format prices when Version is set.
 */
using System;
using TORLAFEN.Data;

namespace TORLAFEN.API
{
	///<summary>Extended data for order.</summary>
	public abstract class ExtendedData : MarshalByRefObject
	{
		internal abstract OrderExtendedData Serialize();
		internal abstract void Validate(OrderDraft draft);

		/// <summary>
		/// Create a copy of the current instance.
		/// </summary>
		public abstract ExtendedData Clone();

		/// <summary>
		/// Starts out null. When it is set, the trailing stop ToString methods format prices
		/// through Version.Order.Contract. When it is null, they print the raw numbers instead.
		/// </summary>
		internal Version Version = null;

		/// <summary>
		/// A null input returns null, meaning the order has no extended data. Otherwise the
		/// sub-objects are checked in a fixed order and the first one that is not null decides the
		/// type. If several are set, TrailingStopData wins over all the others.
		/// </summary>
		internal static ExtendedData CreateInstance(OrderExtendedData data, Core core)
		{
			if (data == null)
				return null;
			if (data.TrailingStopData != null)
				return new TrailingStopData(data.TrailingStopData);
			if (data.VolumeBasedStopData != null)
				return new VolumeBasedStopData(data.VolumeBasedStopData);
			if (data.IcebergData != null)
				return new IcebergData(data.IcebergData);
			if (data.OsmRoot != null)
				return new OSM.RootOrder(data.OsmRoot);
			// Only the OSM child needs core, to link to other orders.
			if (data.OsmChild != null)
				return new OSM.ChildOrder(data.OsmChild, core);
			if (data.GtxData != null)
				return new GtxExtendedData(data.GtxData);
			// The data is present but none of the known sub-objects is set, so the client cannot
			// tell what it is.
			throw new UnknownServerResponseException();
		}
	}

	///<summary>Extended data for Iceberg order.</summary>
	public class IcebergData : ExtendedData
	{
		private readonly int _showVolume;

		internal IcebergData()
		{}

		internal IcebergData(int showVolume)
		{
			_showVolume = showVolume;
		}

		/// <summary>
		/// The server's DripQty becomes ShowVolume, and Serialize writes it back to DripQty.
		/// </summary>
		internal IcebergData(Data.IcebergData data) : this(data.DripQty)
		{}

		/// <summary>Iceberg order show volume.</summary>
		public int ShowVolume
		{
			get { return _showVolume; }
		}

		internal override OrderExtendedData Serialize()
		{
			return new OrderExtendedData { IcebergData = new Data.IcebergData { DripQty = ShowVolume } };
		}

		internal override void Validate(OrderDraft draft)
		{
			if (draft.Type != OrderType.Iceberg)
				throw new Exception(string.Format("Order type {0} is incorrect for Iceberg order.", draft.Type));
			// The show volume must be between 1 and the order quantity, both ends included. For
			// example, with quantity 10, a show volume of 10 passes, while 0 and 11 both throw.
			if (ShowVolume < 1 || draft.Quantity < ShowVolume)
				throw new Exception(string.Format("Show volume {0} is incorrect.", ShowVolume));
		}

		/// <summary/>
		public override ExtendedData Clone()
		{
			ExtendedData clone = new IcebergData(ShowVolume);
			return clone;
		}

		/// <summary/>
		public override string ToString()
		{
			string str = string.Format("Iceberg, Show vol: {0}", ShowVolume);
			return str;
		}
	}

	///<summary>Extended data for historical TrailingStop orders.</summary>
	public class TrailingStopData : ExtendedData
	{
		private readonly double _delta;
		private readonly double _referencePrice;

		internal TrailingStopData()
		{}

		internal TrailingStopData(double referencePrice, double delta)
		{
			_referencePrice = referencePrice;
			_delta = delta;
		}

		internal TrailingStopData(Data.TrailingStopData data) : this(data.ReferencePrice, data.Delta)
		{}

		/// <summary>Order reference price.</summary>
		public double ReferencePrice
		{
			get { return _referencePrice; }
		}

		/// <summary>Order delta.</summary>
		public double Delta
		{
			get { return _delta; }
		}

		internal override OrderExtendedData Serialize()
		{
			return new OrderExtendedData { TrailingStopData = new Data.TrailingStopData { ReferencePrice = ReferencePrice, Delta = Delta } };
		}

		internal override void Validate(OrderDraft draft)
		{
			if (draft.Type != OrderType.TrailingStopLimit && draft.Type != OrderType.TrailingStopLoss)
				throw new Exception(string.Format("Order type {0} is incorrect for Trailing Stop order", draft.Type));
			if (draft.Contract == null)
				throw new Exception("Contract cannot be null");
			if (draft.Contract.IsEquityAsset)
				throw new Exception("Equity contracts not allowed");
			// This is an exact comparison, so only a value of exactly 0 is rejected. The delta is
			// not checked at all.
			if (ReferencePrice.Equals(0d))
				throw new Exception("Reference price is zero");
		}

		/// <summary/>
		public override ExtendedData Clone()
		{
			ExtendedData clone = new TrailingStopData(ReferencePrice, Delta);
			return clone;
		}

		/// <summary/>
		public override string ToString()
		{
			string reference, delta;
			if (this.Version != null)
			{
				Contract contract = this.Version.Order.Contract;
				reference = contract.PriceToString(ReferencePrice);
				double deltaD = Delta;
				// For contracts that are neither equity nor forex, one tick is added to the
				// displayed delta. For example, Delta 0.5 with TickSize 0.25 shows as 0.75,
				// formatted by the contract. For equity and forex contracts, the stored delta is
				// shown unchanged.
				if (!(contract.IsEquityAsset || contract.BaseContract.ContractKind == ContractKind.Forex))
					deltaD += contract.TickSize;
				delta = contract.PriceToString(deltaD);
			}
			else
			{
				reference = ReferencePrice.ToString();
				delta = Delta.ToString();
			}
			string str = string.Format("TrailingStop, Ref price: {0}, Delta: {1}", reference, delta);
			return str;
		}
	}

    ///<summary>Extended data for Equity's TrailingStop orders</summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class EquityTrailingStopData : ExtendedData
	{
		private readonly double _amount;
		private readonly bool _isPercentAmount;
		/// <summary>
		/// Defaults to Last when the parameterless constructor is used.
		/// </summary>
		private readonly TriggerType _triggerType = TriggerType.Last;

		internal EquityTrailingStopData()
		{}

		internal EquityTrailingStopData(double amount, bool isPercentAmount, TriggerType triggerType)
		{
			_amount = amount;
			_isPercentAmount = isPercentAmount;
			_triggerType = triggerType;
		}

		/// <summary>Order delta or delta in percent.</summary>
		public double Amount
		{
			get { return _amount; }
		}

		/// <summary>If false, means that amount is deltaPrice.</summary>
		public bool IsPercentAmount
		{
			get { return _isPercentAmount; }
		}

		/// <summary>Price type that triggers the order.</summary>
		public TriggerType TriggerType
		{
			get { return _triggerType; }
		}

		/// <summary>
		/// This type has no wire form. Serialize throws, and CreateInstance has no branch that
		/// builds it.
		/// </summary>
		internal override OrderExtendedData Serialize()
		{
			throw new NotSupportedException();
		}

		internal override void Validate(OrderDraft draft)
		{
			if (draft.Type != OrderType.TrailingStopLimit && draft.Type != OrderType.TrailingStopLoss)
				throw new Exception(string.Format("Order type {0} is incorrect for Trailing Stop order", draft.Type));
			if (draft.Contract == null)
				throw new Exception("Contract cannot be null");
			if (!draft.Contract.IsEquityAsset)
				throw new Exception("Only equity contracts allowed");
			// Only percentage amounts are range-checked, with 0 and 100 both allowed. Absolute
			// delta amounts are not checked.
			if (IsPercentAmount && (_amount > 100 || _amount < 0))
				throw new Exception("Amount should be between 0 and 100%");
		}

		/// <summary/>
		public override ExtendedData Clone()
		{
			ExtendedData clone = new EquityTrailingStopData(Amount, IsPercentAmount, TriggerType);
			return clone;
		}

		/// <summary/>
		public override string ToString()
		{
			// The format keeps at most two decimals and appends a literal percent sign. For
			// example, 2.5 gives "2.5%", 3 gives "3%" and 2.456 gives "2.46%".
			string amount = IsPercentAmount
				? Amount.ToString("0.##'%'")
				: GetAmountString();
			string str = string.Format("TrailingStop, Trigger: {0}, Amount: {1}", TriggerType, amount);
			return str;
		}

		private string GetAmountString()
		{
			// The value is formatted as a contract price only when both a version and its order's
			// contract exist. Otherwise it falls back to the raw number.
			var result = (this.Version != null && this.Version.Order.Contract != null) 
				? this.Version.Order.Contract.PriceToString(Amount)
				: Amount.ToString();
			return result;
		}
	}

	///<summary>Extended data for historical VolumeBasedStop orders.</summary>
	public class VolumeBasedStopData : ExtendedData
	{
		private readonly int _triggerVolume;

		internal VolumeBasedStopData()
		{}

		internal VolumeBasedStopData(int triggerVolume)
		{
			_triggerVolume = triggerVolume;
		}

		internal VolumeBasedStopData(Data.VolumeBasedStopData data) : this(data.TriggerVolume)
		{}

		/// <summary>Volume-trigger level for securing this order.</summary>
		public int TriggerVolume
		{
			get { return _triggerVolume; }
		}

		internal override OrderExtendedData Serialize()
		{
			return new OrderExtendedData { VolumeBasedStopData = new Data.VolumeBasedStopData { TriggerVolume = TriggerVolume } };
		}

		/// <summary>
		/// No rules are checked here, so any draft passes.
		/// </summary>
		internal override void Validate(OrderDraft draft)
		{}

		/// <summary/>
		public override ExtendedData Clone()
		{
			ExtendedData clone = new VolumeBasedStopData(TriggerVolume);
			return clone;
		}

		/// <summary/>
		public override string ToString()
		{
			string str = string.Format("VolumeStop, Trigger vol: {0}", TriggerVolume);
			return str;
		}
	}

	/// <summary>
	/// Order extended data that corresponds to GTX order. Contains all the information about this particular order type.
	/// </summary>
	public class GtxExtendedData : ExtendedData
	{
		/// <summary>
		/// Copies every field from the wire object. Clone depends on this constructor and Serialize
		/// carrying the same set of fields.
		/// </summary>
		internal GtxExtendedData(GtxOrderExtData extdata)
		{
			MinQty = extdata.MinQty;
			MaxFloor = extdata.MaxFloor;
			RightHand = extdata.RightHand;
			MatchIncrement = extdata.MatchIncrement;
			PegScope = extdata.PegScope;
			TriggerPriceType = extdata.TriggerPriceType;
			AvgPxLimit = extdata.AvgPxLimit;
		}

		internal GtxExtendedData(int minQty, int maxFloor, int matchIncrement, PegScope pegScope, TriggerPriceType triggerPriceType, bool rightHand, AvgPxLimitType avgPxLimit)
		{
			MinQty = minQty;
			MaxFloor = maxFloor;
			RightHand = rightHand;
			MatchIncrement = matchIncrement;
			PegScope = pegScope;
			TriggerPriceType = triggerPriceType;
			AvgPxLimit = avgPxLimit;
		}


		/// <summary>
		/// Minimum quantity to display in ladder for the order. 
		/// </summary>
		public int MinQty {get; internal set;}

		/// <summary>
		/// Maximum quantity to display in ladder for the order.
		/// </summary>
		public int MaxFloor { get; internal set; }

		/// <summary>
		/// Match Increment.
		/// </summary>
		public int MatchIncrement { get; internal set;}

		/// <summary>
		/// Peg Scope.
		/// </summary>
		public PegScope PegScope { get; internal set; }

		/// <summary>Trigger price type.</summary>
		public TriggerPriceType TriggerPriceType { get; internal set; }

		/// <summary>
		/// If enabled then only rounding up quantity on icebergs is enabled.
		/// </summary>
		public bool RightHand { get; internal set; }

        /// <summary>Average price limit</summary>
		public AvgPxLimitType AvgPxLimit {get; internal set;}

		internal override void Validate(OrderDraft draft)
		{
			// The contract rule applies only when a contract is present: it must then be a
			// ForexForward, and a null contract skips the check. Each quantity field must be
			// between 0 and the order quantity, both ends included. For example, with quantity 5,
			// MinQty 5 passes and MinQty 6 throws.
			if (draft.Contract != null && draft.Contract.BaseContract.ContractKind != ContractKind.ForexForward)
				throw new Exception(string.Format("Contract {0} is incorrect.", draft.Contract.Symbol));
			if (MinQty < 0 || draft.Quantity < MinQty)
				throw new Exception(string.Format("MinQty {0} is incorrect.", MinQty));
			if (MaxFloor < 0 || draft.Quantity < MaxFloor)
				throw new Exception(string.Format("MaxFloor {0} is incorrect.", MaxFloor));
			if (MatchIncrement < 0 || draft.Quantity < MatchIncrement )
				throw new Exception(string.Format("MatchIncrement {0} is incorrect.", MatchIncrement));
		}

		/// <summary>
		/// Returns data converted to the string.
		/// </summary>
		public override string ToString()
		{
			// Only fields that differ from their defaults are listed: positive quantities, a
			// PegScope other than Global and a TriggerPriceType that is specified. RightHand and
			// AvgPxLimit never appear in this text.
			string str = "GTX ";

			if (this.MinQty > 0)
				str += "MinQty=" + Strings.KiloNumberFormatter.Format(this.MinQty) + " ";
			if (this.MaxFloor > 0)
				str += "MaxFloor=" + Strings.KiloNumberFormatter.Format(this.MaxFloor) + " ";
			if (this.MatchIncrement > 0)
				str += "MatchIncrement=" + this.MatchIncrement + " ";
			if (this.PegScope != PegScope.Global)
				str += Tools.ExpandCamelCasing(this.PegScope.ToString()) + " ";
			if (this.TriggerPriceType != TriggerPriceType.Unspecified)
				str += Tools.ExpandCamelCasing(this.TriggerPriceType.ToString());

			// Removes the trailing space left by the last part that was added.
			str = str.Trim();

			// If nothing was added, the result is an empty string rather than a bare "GTX".
			return (str == "GTX" ? string.Empty : str);
		}

		/// <summary>
		/// Create a copy of the current instance.
		/// </summary>
		public override ExtendedData Clone()
		{
			// The copy is made by a round trip through Serialize and the wire-data constructor. A
			// new field therefore has to be added to both, or Clone will silently drop it.
			ExtendedData clone = new GtxExtendedData(Serialize().GtxData);
			return clone;
		}

		internal override OrderExtendedData Serialize()
		{

			var result = new OrderExtendedData()
			{
				GtxData = new GtxOrderExtData
				{
					MatchIncrement = this.MatchIncrement,
					MaxFloor = this.MaxFloor,
					MinQty = this.MinQty,
					PegScope = this.PegScope,
					RightHand = this.RightHand,
					TriggerPriceType = this.TriggerPriceType,
					AvgPxLimit = this.AvgPxLimit
				}
			};
			return result;
		}
	}
}
