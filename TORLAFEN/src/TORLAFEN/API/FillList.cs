/*
 * Collects order fills by ID and derives the filled quantity, the average fill price and a
 * quantity label from the active fills. Add updates an existing fill's Active flag instead of
 * storing a duplicate. Compound orders are handled per leg: GetLeggedFills groups active fills by
 * leg contract, and both compound price paths depend on it.
 */
using System;
using System.Collections.Generic;
using System.Text;

using TORLAFEN.API.Bases;
using TORLAFEN.Data;

namespace TORLAFEN.API {
	public class FillList : IDList<Fill> {
		public double AvgPrice {
			get { return GetAvgPrice(); }
		}

		public int TotalQuantity {
			get {
				return GetQuantity();
			}
		}

		internal bool Add(Fill fill) {
			// Returns true when the fill is new or its Active flag changed, and false for an
			// unchanged repeat.
			if (ContainsKey(fill.ID)) {
				// Deactivation refresh
				if (this[fill.ID].Active != fill.Active)
					this[fill.ID].Active = fill.Active;
				else
					return false;
			}
			else
				base.Add(fill);
			return true;
		}

		private int GetQuantity() {
			var quantities = new DefaultCreatingDictionary<Contract, int>();
			foreach (var fill in this) {
				if (!fill.Active)
					continue;
				var creatingDictionary = quantities;
				Contract key = fill.Contract;
				creatingDictionary[key] = creatingDictionary[key] + fill.Quantity;
			}
			// For a compound order, each leg's total is divided by the absolute leg ratio, and a
			// leg with no fills counts as 0. For example, legs of 1 and -2 with 3 and 5 filled
			// give 3 and 2, so 2 whole units.
			if (Count > 0 && First.Order.Contract.IsCompound) {
				foreach (Leg leg in First.Order.Contract.Legs) {
					if (quantities.ContainsKey(leg.Contract))
						quantities[leg.Contract] = quantities[leg.Contract] / Math.Abs(leg.Quantity);
					else
						quantities[leg.Contract] = 0;
				}
			}
			// The result is the smallest per-contract total, or 0 when there is no active fill.
			return quantities.Count > 0 ? Tools.Min(quantities.Values, int.MaxValue) : 0;
		}

		private double GetAvgPrice() {
			if (Count > 0 && First.Order.CustomCompound != null)
				return GetAvgCustomCompoundPrice();
			else if (Count > 0 && First.Order.Contract.IsCompound)
				return GetAvgCompoundPrice();

			double price = 0;
			int qty = 0;
			foreach (Fill fill in this) {
				if (!fill.Active)
					continue;
				var fillPrice = fill.Quantity * fill.Price;
				// Opposite fills subtract their value but add no quantity. For example, same-side
				// 10 at 5 and opposite 4 at 6 give (50 - 24) / 10 = 2.6.
				if (fill.Type == FillType.Opposite)
					fillPrice = -fillPrice;
				if (fill.Type == FillType.General || fill.Type == FillType.SameSide)
					qty += fill.Quantity;
				price += fillPrice;
			}
			return qty > 0 ? price / qty : 0;
		}

		internal List<LegFills<T>> GetLeggedFills<T>(IEnumerable<T> compoundLegs) where T : Leg {
			// Callers treat a result shorter than the leg list as a leg without active fills.
			var fills = Tools.GroupBy(new List<Fill>(Tools.Filter(this, x => x.Active)), (Fill fill) => fill.Contract);
			var list = new List<LegFills<T>>(Tools.Join(compoundLegs, x => x.Contract, fills, x => x.Left,
				(l, r) => new LegFills<T> {
					Leg = l,
					Fills = new List<Fill>(r.Right),
				}));
			return list;
		}

		private double GetAvgCompoundPrice() {
			var legs = First.Order.Contract.Legs;
			var fills = this.GetLeggedFills<Leg>(legs);
			if (fills.Count != legs.Count)
				return 0;
			var filled = new int[fills.Count];
			var i = 0;
			foreach (var fill in fills) {
				// Fills are sorted by ID so that GetWeightedPrice consumes them in that order.
				fill.Fills.Sort((x, y) => x.ID.CompareTo(y.ID));
				filled[i++] = fill.FilledQty/Math.Abs(fill.Leg.Quantity);
			}
			int min = Tools.Min(filled, -1);
			if (min == -1 || min == 0)
				return 0;
			double price = 0;
			foreach (var fill in fills) {
				// Each leg contributes the price of its first min complete units, signed by leg
				// direction and weighted. Dividing by min gives a per-unit price.
				var p = fill.GetWeightedPrice(min * Math.Abs(fill.Leg.Quantity)) * Math.Sign(fill.Leg.Quantity) *
				        fill.Leg.Weight / min;
				price += p;
			}
			return price;
		}

		private double GetAvgCustomCompoundPrice() {
			var customCompound = First.Order.CustomCompound;
			var fills = this.GetLeggedFills(customCompound.Legs);
			if (fills.Count != customCompound.Legs.Count)
				return 0;
			int[] filled = new int[fills.Count];
			int i = 0;
			foreach (var fill in fills) {
				int qty = Math.Abs(fill.Leg.Quantity);
				// Every leg must be filled exactly to its absolute leg quantity, or the price is
				// 0.
				if (fill.FilledQty != qty)
					return 0;
				if (!fill.Leg.Contract.IsOption)
					qty /= 100;
				filled[i++] = qty;
			}
			// Quantities of non-option legs are divided by 100 before the greatest common divisor
			// is taken, and that divisor scales the summed leg values.
			int min = MathExt.GCD(filled);
			double price = 0;
			foreach (var fill in fills) {
				var p = fill.AvgFillPrice * fill.Leg.Quantity * fill.Leg.Contract.ContractSize / min;
				price += p;
			}
			return price/100;
		}

		public override string ToString() {
			return ToString(null);
		}

		/// <summary>
		/// For a non-forex compound contract, the label lists each leg's net quantity in leg order
		/// with opposite fills negative, such as "3,-1". Otherwise it is "sameSide-opposite" when
		/// either is nonzero, and the general total if not.
		/// </summary>
		public string ToString(MyFunc<int, string> qtyFormatter) {
			int regularQty = 0, opposingQty = 0, sameSideQty = 0;
			var perLeg = new SortedList<int, int>();
			Contract contract = null;
			foreach (var fill in this) {
				if (!fill.Active)
					continue;
				if (contract == null)
					contract = fill.Order.Contract;
				if (!perLeg.ContainsKey(fill.Contract.ID))
					perLeg[fill.Contract.ID] = 0;
				perLeg[fill.Contract.ID] += fill.Quantity*(fill.Type == FillType.Opposite ? -1 : 1);
				switch (fill.Type) {
				case FillType.General:
					regularQty += fill.Quantity;
					break;
				case FillType.SameSide:
					sameSideQty += fill.Quantity;
					break;
				case FillType.Opposite:
					opposingQty += fill.Quantity;
					break;
				}
			}
			if (qtyFormatter == null)
				qtyFormatter = qty => qty.ToString();
			if (contract != null && contract.IsCompound && contract.Legs[0].Contract.IsForex == false) {
				var sb = new StringBuilder();
				foreach (Leg leg in contract.Legs) {
					perLeg.TryGetValue(leg.Contract.ID, out var qty);
					sb.AppendFormat("{0}{1}", sb.Length > 0 ? "," : "", qtyFormatter(qty));
				}
				return sb.ToString();
			} else {
				if (sameSideQty != 0 || opposingQty != 0)
					return string.Format("{0}-{1}", qtyFormatter(sameSideQty), qtyFormatter(opposingQty));
				else
					return string.Format("{0}", qtyFormatter(regularQty));
			}
		}

		internal struct LegFills<T> where T : Leg {
			public List<Fill> Fills;
			public T Leg;

			public int FilledQty {
				get { return Tools.Sum(Fills, f => f.Quantity); }
			}

			public double AvgFillPrice {
				get { return Tools.Sum(Fills, f => f.Quantity * f.Price) / FilledQty; }
			}

			/// <summary>
			/// Sums quantity times price over fills in list order until maxQty is reached, counting
			/// only the part of the last fill that fits. For example, 3 at 10 and 4 at 11 with
			/// maxQty 5 give 30 + 2 × 11 = 52.
			/// </summary>
			public double GetWeightedPrice(int maxQty) {
				int filled = 0;
				double price = 0;
				foreach (var fill in Fills) {
					filled += fill.Quantity;
					price += (filled <= maxQty ? fill.Quantity : fill.Quantity - (filled - maxQty))*fill.Price;
					if (filled >= maxQty)
						break;
				}
				return price;
			}
		}
	}

	class FillDateComparer : IComparer<Fill> {
		public int Compare(Fill x, Fill y) {
			// Sorts by Timestamp, and by descending ID when the times are equal.
			int result = DateTime.Compare(x.Timestamp, y.Timestamp);
			if (result == 0)
				result = y.ID - x.ID;
			return result;
		}
	}
}
