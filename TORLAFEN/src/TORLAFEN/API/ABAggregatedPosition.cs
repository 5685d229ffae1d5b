/*
 * Presents one contract's position summed across every account of an allocation block, exposed
 * through IPosition as if it were a single position. Each numeric or volume field is a lazy value
 * built from a summing delegate over Positions, with СheckCalc as its check. Positions looks up
 * each block item's account position for this contract. СheckCalc compares the shared
 * PositionRevision counter with this object's Revision and resets the lazy values once any
 * underlying position has moved past it. Date, CutOff, the symbol and the market price are read
 * straight from the positions on each call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using TORLAFEN.API.Bases;

namespace TORLAFEN.API{
	public class ABAggregatedPosition : IDObject<Contract>, IPosition {
		readonly Contract _contract;
		readonly LazyValueDouble _currencyGain;
		readonly LazyValueDouble _currencyInitialMargin;
		readonly LazyValueDouble _currencyMaintenanceMargin;
		readonly LazyValueDouble _currencyNetGain;
		readonly LazyValueDouble _currencyOTE;
		readonly LazyValueDouble _currencySettlePnL;
		readonly LazyValueDouble _gain;
		readonly LazyValueDouble _initialMargin;
		readonly LazyValue<VolPrice> _long;
		readonly LazyValueDouble _maintenanceMargin;
		readonly LazyValue<VolPrice> _net;
		readonly LazyValueDouble _netGain;
		readonly LazyValueDouble _openCommissions;
		readonly LazyValueDouble _ote;
		readonly LazyValue<VolPrice> _prev;
		readonly LazyValueDouble _realizedCommissions;
		readonly LazyValueDouble _settlePnL;
		readonly LazyValue<VolPrice> _short;
		AllocationBlock _allocationBlock;
		/// <summary>
		/// Starts at long.MinValue, but the constructor sets it to the current average-position
		/// revision, so only position changes after construction can trigger a reset.
		/// </summary>
		long _revision = long.MinValue;
		readonly Contract _positionContract;
		readonly LazyValueDouble _hypoPnL;
		readonly LazyValueDouble _currencyHypoPnL;
		readonly LazyValueDouble _currencyCostBasis;
		readonly LazyValueDouble _costBasis;
		readonly LazyValueDouble _currencyMarketValue;
		readonly LazyValueDouble _marketValue;

		internal ABAggregatedPosition(AllocationBlock allocationBlock, Contract contract)
			: base(contract){
			AllocationBlock = allocationBlock;
			_contract = _positionContract = contract;
			// Every sum below uses the same pattern: take one field from each account's position
			// and add the values. Long, Short, Net and Prev use the volume-weighted form further
			// down instead.
			_currencyGain = new LazyValueDouble(CalculateSumFunc(delegate(Position x){
				double rv = x.CurrencyGain;
				return rv;
			}), СheckCalc);
			_currencyInitialMargin = new LazyValueDouble(CalculateSumFunc(delegate(Position x){
				double rv = x.CurrencyInitialMargin;
				return rv;
			}), СheckCalc);
			_currencyMaintenanceMargin = new LazyValueDouble(CalculateSumFunc(delegate(Position x){
				double rv = x.CurrencyMaintenanceMargin;
				return rv;
			}), СheckCalc);
			_currencyNetGain = new LazyValueDouble(CalculateSumFunc(delegate(Position x){
				double rv = x.CurrencyNetGain;
				return rv;
			}), СheckCalc);
			_currencyOTE = new LazyValueDouble(CalculateSumFunc(delegate(Position x){
				double rv = x.CurrencyOTE;
				return rv;
			}), СheckCalc);
			_currencySettlePnL = new LazyValueDouble(CalculateSumFunc(delegate(Position x){
				double rv = x.CurrencySettlePnL;
				return rv;
			}), СheckCalc);
			_gain = new LazyValueDouble(CalculateSumFunc(delegate(Position x){
				double rv = x.Gain;
				return rv;
			}), СheckCalc);
			_initialMargin = new LazyValueDouble(CalculateSumFunc(delegate(Position x){
				double rv = x.InitialMargin;
				return rv;
			}), СheckCalc);
			_maintenanceMargin = new LazyValueDouble(CalculateSumFunc(delegate(Position x){
				double rv = x.MaintenanceMargin;
				return rv;
			}), СheckCalc);
			_netGain = new LazyValueDouble(CalculateSumFunc(delegate(Position x){
				double rv = x.NetGain;
				return rv;
			}), СheckCalc);
			_openCommissions = new LazyValueDouble(CalculateSumFunc(delegate(Position x){
				double rv = x.OpenCommissions;
				return rv;
			}), СheckCalc);
			_ote = new LazyValueDouble(CalculateSumFunc(delegate(Position x){
				double rv = x.OTE;
				return rv;
			}), СheckCalc);
			_realizedCommissions = new LazyValueDouble(CalculateSumFunc(delegate(Position x){
				double rv = x.RealizedCommissions;
				return rv;
			}), СheckCalc);
			_settlePnL = new LazyValueDouble(CalculateSumFunc(delegate(Position x){
				double rv = x.SettlePnL;
				return rv;
			}), СheckCalc);
			_hypoPnL = new LazyValueDouble(CalculateSumFunc(delegate(Position x){
				double rv = x.HypoPnL;
				return rv;
			}), СheckCalc);
			_currencyHypoPnL = new LazyValueDouble(CalculateSumFunc(delegate(Position x){
				double rv = x.CurrencyHypoPnL;
				return rv;
			}), СheckCalc);
			_currencyCostBasis = new LazyValueDouble(CalculateSumFunc(delegate(Position x){
				double rv = x.CurrencyCostBasis;
				return rv;
			}), СheckCalc);
			_costBasis = new LazyValueDouble(CalculateSumFunc(delegate(Position x){
				double rv = x.CostBasis;
				return rv;
			}), СheckCalc);
			_currencyMarketValue = new LazyValueDouble(CalculateSumFunc(delegate(Position x){
				double rv = x.CurrencyMarketValue;
				return rv;
			}), СheckCalc);
			_marketValue = new LazyValueDouble(CalculateSumFunc(delegate(Position x){
				double rv = x.MarketValue;
				return rv;
			}), СheckCalc);
			_long = new LazyValue<VolPrice>(CalculateSumVolPriceFunc(delegate(Position x){
				VolPrice rv = x.Long;
				return rv;
			}), СheckCalc);
			_short = new LazyValue<VolPrice>(CalculateSumVolPriceFunc(delegate(Position x){
				VolPrice rv = x.Short;
				return rv;
			}), СheckCalc);
			_net = new LazyValue<VolPrice>(CalculateSumVolPriceFunc(delegate(Position x){
				VolPrice rv = x.Net;
				return rv;
			}), СheckCalc);
			_prev = new LazyValue<VolPrice>(CalculateSumVolPriceFunc(delegate(Position x){
				VolPrice rv = x.Prev;
				return rv;
			}), СheckCalc);
			// Taking the current revision here means СheckCalc reacts only to positions whose
			// revision rises after this point.
			Revision = PositionRevision.CurrentAvgPositionRevision;
		}

		AllocationBlock AllocationBlock{
			get { return _allocationBlock; }
			set { _allocationBlock = value; }
		}

		long Revision{
			get { return _revision; }
			set { _revision = value; }
		}

		/// <summary>
		/// Yields, in item enumeration order, the position that each item's account holds for this
		/// contract, and skips accounts that hold none. It is re-evaluated on every enumeration, so
		/// it follows later changes to the block's items.
		/// </summary>
		IEnumerable<Position> Positions{
			get{
				foreach (AllocationBlockItem block in AllocationBlock.Items){
					Position position = block.Account.AvgPositions[Contract];
					if (position != null){
						yield return position;
					}
				}
			}
		}

		/// <summary>
		/// If the shared revision has not passed Revision, nothing is scanned. Otherwise a single
		/// position newer than Revision is enough to reset every lazy value. Revision then moves to
		/// the shared revision whether or not a reset happened, so the same change is not
		/// rescanned.
		/// </summary>
		void СheckCalc(){
			if (Revision < PositionRevision.CurrentAvgPositionRevision){
				foreach (Position position in Positions){
					if (position.Revision > Revision){
						Reset();
						break;
					}
				}
				Revision = PositionRevision.CurrentAvgPositionRevision;
			}
		}

		/// <summary>
		/// Builds a delegate that adds one double field over all positions, e.g. Gain values of 5
		/// and -2 give 3. No positions gives 0, and an exception from any position makes the whole
		/// sum 0 rather than a partial total.
		/// </summary>
		MyFunc<double> CalculateSumFunc(MyFunc<Position, double> field){
			return delegate{
				try{
					double rv = 0;
					foreach (Position block in Positions){
						if (block != null){
							rv += field(block);
						}
					}
					return rv;
				} catch{
					return 0;
				}
			};
		}

		/// <summary>
		/// Builds a volume-weighted average: volumes add up, and the price is the total of
		/// volume×price divided by total volume, e.g. 2 at 100 and 3 at 110 give 5 at 106. If
		/// volumes cancel to 0 (say +2 and -2) or there are no positions, the result is VolPrice(0,
		/// 0). An exception yields null.
		/// </summary>
		MyFunc<VolPrice> CalculateSumVolPriceFunc(MyFunc<Position, VolPrice> field){
			return delegate{
				try{
					double resultPos = 0;
					int resultVol = 0;
					foreach (Position block in Positions){
						if (block != null){
							VolPrice rv = field(block);
							resultVol += rv.Volume;
							resultPos += rv.Volume*rv.Price;
						}
					}
					return resultVol != 0 ? new VolPrice(resultVol, resultPos/resultVol) : new VolPrice(0, 0);
				} catch{
					return null;
				}
			};
		}

		/// <summary>
		/// Resets all 24 lazy values together. СheckCalc calls it, and it is internal, so other
		/// code in the assembly can force the same reset.
		/// </summary>
		internal void Reset(){
			_currencyGain.Reset();
			_currencyInitialMargin.Reset();
			_currencyMaintenanceMargin.Reset();
			_currencyNetGain.Reset();
			_currencyOTE.Reset();
			_currencySettlePnL.Reset();
			_gain.Reset();
			_initialMargin.Reset();
			_maintenanceMargin.Reset();
			_netGain.Reset();
			_openCommissions.Reset();
			_ote.Reset();
			_realizedCommissions.Reset();
			_settlePnL.Reset();
			_hypoPnL.Reset();
			_currencyHypoPnL.Reset();
			_currencyCostBasis.Reset();
			_costBasis.Reset();
			_currencyMarketValue.Reset();
			_marketValue.Reset();
			_long.Reset();
			_short.Reset();
			_net.Reset();
			_prev.Reset();
		}
		#region IPosition Members
		/// <summary>
		/// Always false; Account and Fills return null as well, since the aggregate spans several
		/// accounts and has no single account or fill list.
		/// </summary>
		public bool Detailed{
			get { return false; }
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public Account Account{
			get { return null; }
		}

		public Contract Contract{
			get { return _contract; }
		}

		/// <summary>
		/// Uses the contract size of the first item's account position. It falls back to the
		/// contract's own size when the block is empty or that account holds no position for this
		/// contract.
		/// </summary>
		public double ContractSize{
			get { return AllocationBlock.Items.Count > 0 ? AllocationBlock.Items.First.Account.AvgPositions[Contract]?.ContractSize ?? Contract.ContractSize : Contract.ContractSize; }
		}

		/// <summary>
		/// These getters depend on an implicit conversion from the lazy value to its result type;
		/// CostBasis and RealizedCommissions read .Value instead.
		/// </summary>
		public VolPrice Long{
			get { return _long; }
		}

		public VolPrice Short{
			get { return _short; }
		}

		public VolPrice Net{
			get { return _net; }
		}

		public VolPrice Prev{
			get { return _prev; }
		}

		public double CurrencyNetGain{
			get { return _currencyNetGain; }
		}

		public double NetGain{
			get { return _netGain; }
		}

		public double CurrencyOTE{
			get { return _currencyOTE; }
		}

		public double OTE{
			get { return _ote; }
		}

		public double CurrencyGain{
			get { return _currencyGain; }
		}

		public double Gain{
			get { return _gain; }
		}

		public double CurrencySettlePnL{
			get { return _currencySettlePnL; }
		}

		public double SettlePnL{
			get { return _settlePnL; }
		}

		public double HypoPnL{
			get { return _hypoPnL; }
		}

		public double CurrencyHypoPnL{
			get { return _currencyHypoPnL; }
		}

		public double CurrencyMarketValue{
			get { return _currencyMarketValue; }
		}

		public double MarketValue{
			get { return _marketValue; }
		}

		public double CurrencyCostBasis{
			get { return _currencyCostBasis.Value; }
		}

		public double CostBasis{
			get { return _costBasis.Value; }
		}

		public PositionFillList Fills{
			get { return null; }
		}

		/// <summary>
		/// Returns the latest Date among the positions, or DateTime.MinValue when there are none.
		/// It is computed on each call.
		/// </summary>
		public DateTime Date{
			get{
				DateTime rv = DateTime.MinValue;
				foreach (Position block in Positions){
					if (block != null && rv < block.Date){
						rv = block.Date;
					}
				}
				return rv;
			}
		}

		public double RealizedCommissions{
			get { return _realizedCommissions.Value; }
		}

		public double OpenCommissions{
			get { return _openCommissions; }
		}

		public double CurrencyMaintenanceMargin{
			get { return _currencyMaintenanceMargin; }
		}

		public double MaintenanceMargin{
			get { return _maintenanceMargin; }
		}

		public double CurrencyInitialMargin{
			get { return _currencyInitialMargin; }
		}

		public double InitialMargin{
			get { return _initialMargin; }
		}

		/// <summary>
		/// Uses the same maximum scan as Date, applied to CutOff.
		/// </summary>
		public DateTime CutOff{
			get{
				DateTime rv = DateTime.MinValue;
				foreach (Position block in Positions){
					if (block != null && rv < block.CutOff){
						rv = block.CutOff;
					}
				}
				return rv;
			}
		}

		/// <summary>
		/// Takes the symbol of the first position found, so the earliest item whose account holds
		/// this contract decides. With no positions it uses Contract.Symbol.
		/// </summary>
		public string DisplayContractSymbol{
			get{
				foreach (Position block in Positions){
					if (block != null){
						return block.DisplayContractSymbol;
					}
				}
				return Contract.Symbol;
			}
		}

		public Contract PositionContract{
			get { return _positionContract; }
		}

		/// <summary>
		/// Returns the first position's market price, found the same way as the symbol, or NaN when
		/// no account holds this contract.
		/// </summary>
		public double MarketPrice{
			get{
				foreach (Position block in Positions){
					if (block != null){
						return block.MarketPrice;
					}
				}
				return double.NaN;
			}
		}
		#endregion
	}
}
