/*
 * Exposes a data-layer compound leg record as a Position on its group's account, and keeps a
 * per-group list of such legs. The constructor copies the leg number, ratio and timestamp, then
 * calls Set to fill the previous, net, long and short sub-positions. The list adds one leg per
 * data record, resolving each record's contract ID, and looks legs up by contract or contract ID.
 */
using TORLAFEN.API.Bases;

namespace TORLAFEN.API {
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class CompoundLegPosition : Position {
		internal CompoundLegPosition(CompoundPositionGroup group, Contract contract, TORLAFEN.Data.CompoundLegPosition legPosition)
			: base(group.Account, contract, false) {
			LegNo = legPosition.LegNo;
			Ratio = legPosition.Ratio;
			Group = group;
			Date = legPosition.Timestamp;
			Set(legPosition);
		}

		public CompoundPositionGroup Group { get; private set; }
		public int LegNo { get; private set; }
		public int Ratio { get; private set; }

		internal void Set(TORLAFEN.Data.CompoundLegPosition legPosition) {
			// Prev is filled first because the Long and Short figures below are adjusted by
			// Prev.Volume.
			Prev.Set(legPosition.PrevPosition, legPosition.AvgPricePrev);
			var netPosition = legPosition.NetPosition;
			// A net of zero or below takes the short average price.
			double netPrice = netPosition > 0 ? legPosition.AvgPriceLong : legPosition.AvgPriceShort;
			Net.Set(netPosition, netPrice);
			// Long leaves out a positive previous volume, e.g. LongPosition 5 with Prev.Volume 3
			// gives 5 - 3 = 2. Short adds a negative previous volume, e.g. ShortPosition 4 with
			// Prev.Volume -1 gives 3.
			Long.Set(legPosition.LongPosition - (Prev.Volume > 0 ? Prev.Volume : 0), legPosition.AvgPriceLong);
			Short.Set(legPosition.ShortPosition + (Prev.Volume < 0 ? Prev.Volume : 0), legPosition.AvgPriceShort);

		}
	}


	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class CompoundLegPositionList : BasicList<CompoundLegPosition> {
		internal CompoundLegPositionList(CompoundPositionGroup group, ContractList contracts, System.Collections.Generic.List<TORLAFEN.Data.CompoundLegPosition> legs) {
			// Legs are added in record order, so First is the first record's leg.
			foreach (var leg in legs)
				Add(new CompoundLegPosition(group, contracts.GetContract(leg.ContractID), leg));
		}

		public CompoundLegPosition First { get { return this[0]; } }

		public CompoundLegPosition this[Contract contract] { get { return Tools.First(this, leg => leg.Contract == contract); } }

		internal CompoundLegPosition GetByContractID(int contractID) {
			return Tools.First(this,  leg => leg.Contract.ID == contractID);
		}
	}
}
