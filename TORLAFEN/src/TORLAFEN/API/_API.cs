using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace TORLAFEN.API {
	/// <summary>
	/// Holds one signed slice of a position: positive quantity for long, negative for short. It is
	/// built from an order fill, a previous position, or a pairer transaction. ID, Active and
	/// Timestamp are copied only from a fill or a previous position. Otherwise they keep their
	/// defaults of 0, true and DateTime's default.
	/// </summary>
	public class PositionFill {
		internal readonly DateTime Timestamp;

		internal readonly bool Active = true;
		internal readonly int ID = 0;
		internal readonly DALLANIX.FuturesPairer.Transaction Transaction = null;

		internal PositionFill(int pQuantity, double pPrice, Fill pSource) {
			Quantity = pQuantity;
			Price = pPrice;
			SourceFill = pSource;
			if (SourceFill != null) {
				ID = SourceFill.ID;
				Active = SourceFill.Active;
				Timestamp = SourceFill.Timestamp;
			}
		}

		/// <summary>
		/// Built from a pairer transaction. SourceFill stays null and Active stays true, but ID and
		/// Timestamp come from the transaction.
		/// </summary>
		internal PositionFill(TORLAFEN.Data.Pairer.Transaction openTrade) {
			Quantity = openTrade.Quantity;
			Price = openTrade.Price;
			ID = openTrade.FillID;
			Timestamp = openTrade.Timestamp;
		}

		/// <summary>
		/// The price always comes from the transaction, not from the fill. Timestamp is not copied
		/// from the fill here, so it keeps its default.
		/// </summary>
		internal PositionFill(int pQuantity, Fill pSource, DALLANIX.FuturesPairer.Transaction transaction) {
			Quantity = pQuantity;
			Price = (double)transaction.Price;
			SourceFill = pSource;
			Transaction = transaction;
			if (SourceFill != null) {
				ID = SourceFill.ID;
				Active = SourceFill.Active;
			}
		}

		/// <summary>
		/// SourcePreviousPosition is read right away, so pSource must not be null.
		/// </summary>
		internal PositionFill(int pQuantity, double pPrice, VolPrice pSource) {
			Quantity = pQuantity;
			Price = pPrice;
			SourcePreviousPosition = pSource;
			Timestamp = SourcePreviousPosition.TimeStamp;
		}

		/// <summary>
		/// Gets the sign from the order side and flips it for Opposite fills. For example, a sell
		/// fill of 5 gives -5, but a sell fill of type Opposite gives (-1)*(-1)*5 = +5.
		/// </summary>
		internal PositionFill(Fill fillSrc) : this((fillSrc.Order.IsBuySide ? 1 : -1) * (fillSrc.Type == TORLAFEN.Data.FillType.Opposite ? -1 : 1) * fillSrc.Quantity, fillSrc.Price, fillSrc, null) { }

		internal PositionFill(VolPrice prev) : this(prev.Volume, prev.Price, null, prev) { }

		/// <summary>
		/// When both sources are given, the fill wins for the timestamp. The previous position is
		/// used only when there is no fill.
		/// </summary>
		private PositionFill(int pQuantity, double pPrice, Fill fillSrc, VolPrice posSrc) {
			Quantity = pQuantity;
			Price = pPrice;
			SourcePreviousPosition = posSrc;
			SourceFill = fillSrc;
			if (SourceFill != null) {
				ID = SourceFill.ID;
				Active = SourceFill.Active;
				Timestamp = SourceFill.Timestamp;
			} else if (SourcePreviousPosition != null) {
				Timestamp = SourcePreviousPosition.TimeStamp;
			}
		}

		public int Quantity {
			get;
			private set;
		}
		public double Price {
			get;
			internal set;
		}
		public int AbsQuantity {
			get {
				return Math.Abs(Quantity);
			}
		}
		public Fill SourceFill {
			get;
			private set;
		}
		public VolPrice SourcePreviousPosition {
			get;
			private set;
		}

		/// <summary>
		/// newQty is an unsigned amount to keep, and this piece's sign is applied to it. The
		/// remainder goes to a new piece with the same price and sources. For example, with
		/// Quantity -10, Split(3) leaves -3 here and returns -7. The returned piece is built
		/// without the pairer Transaction.
		/// </summary>
		internal PositionFill Split(int newQty) {
			newQty *= Math.Sign(Quantity);
			PositionFill result = new PositionFill(Quantity - newQty, Price, SourceFill, SourcePreviousPosition);
			Quantity = newQty;
			return result;
		}

		/// <summary>
		/// Unlike Split, this sets the signed quantity as given, with no sign applied.
		/// </summary>
		internal void AdjustQty(int qty) {
			Quantity = qty;
		}
	}

	public class PositionFillList : API.Bases.BasicList<PositionFill> { }

	/// <summary>
	/// One line of a post-allocation block: a number of lots at a price, sent to either an internal
	/// Account or an ExternalAccount.
	/// </summary>
	public class PostAllocationBlockItem {
		private readonly Account _account;
		private readonly ExternalAccount _externalAccount;
		private int _lots;

		internal PostAllocationBlockItem(ExternalAccount externalAccount, int lots, double allocationPrice) :
			this(null, externalAccount, lots, allocationPrice) { }

		internal PostAllocationBlockItem(Account account, int lots, double allocationPrice) :
			this(account, null, lots, allocationPrice) { }

		internal PostAllocationBlockItem(Account account, ExternalAccount extAccount, int lots, double allocationPrice) {
			_account = account;
			_externalAccount = extAccount;
			_lots = lots;
			AllocationPrice = allocationPrice;
		}

		/// <summary>
		/// Only the lot count is checked here. The account checks are done by PostAllocationBlock.
		/// </summary>
		public bool Valid {
			get {
				return _lots > 0;
			}
		}

		public int Lots {
			get {
				return _lots;
			}
			set {
				_lots = value;
			}
		}

		public Account Account {
			get {
				return _account;
			}
		}

		public ExternalAccount ExternalAccount {
			get {
				return _externalAccount;
			}
		}

		public double AllocationPrice {
			get;
			set;
		}

		/// <summary>
		/// Items with only an external account are sent with AccountID 0.
		/// </summary>
		internal TORLAFEN.Data.PostAllocationPair Serialize() {
			TORLAFEN.Data.ExternalAccount externalAccount = null;
			if (_externalAccount != null) {
				externalAccount = _externalAccount.Serialize();
			}

			return new TORLAFEN.Data.PostAllocationPair() {
				AccountID = Account != null ? Account.ID : 0,
				Weight = Lots,
				AllocationPrice = AllocationPrice,
				ExternalAccount = externalAccount
			};
		}
	}

	public class PostAllocationBlockItems : API.Bases.BasicList<PostAllocationBlockItem> { }

	/// <summary>
	/// Splits the fills of one contract across accounts. IsAPS marks the block as average-price
	/// allocation, which is serialized as the PostAllocationAPS rule.
	/// </summary>
	public class PostAllocationBlock  {
		private readonly PostAllocationBlockItems _items = new PostAllocationBlockItems();

		public PostAllocationBlock(bool isAPS) {
			IsAPS = isAPS;
		}

		internal PostAllocationBlock(TORLAFEN.Data.PostAllocationBlock block, TORLAFENClient client) {
			IsAPS = block.AllocationRule == TORLAFEN.Data.AllocationRule.PostAllocationAPS;
			_items = new PostAllocationBlockItems();
			_items.AddRange(block.AllocationMap.Convert(pair => new PostAllocationBlockItem(client.Accounts[pair.AccountID], CreateExternalAccount(pair.ExternalAccount, client), pair.Weight, pair.AllocationPrice)));
		}


		public bool IsAPS {
			get;
			private set;
		}

		/// <summary>
		/// True only when the block has items, every item has a positive lot count, and no item's
		/// internal account has a post-allocation permission other than None.
		/// </summary>
		public bool Valid {
			get {
				return Items.Count != 0 && !Items.Any(item => !item.Valid) && !Items.Any(i => i.Account != null && i.Account.PostAllocationPermission != TORLAFEN.Data.PostAllocationPermission.None);
			}
		}

		public PostAllocationBlockItems Items {
			get {
				return _items;
			}
		}

		public int TotalLots {
			get {
				int result = 0;
				foreach(PostAllocationBlockItem item in Items) {
					result += item.Lots;
				}
				return result;
			}
		}

		/// <summary>
		/// A missing external account maps to null. The clearing house is looked up by the stored
		/// CHID.
		/// </summary>
		private ExternalAccount CreateExternalAccount(TORLAFEN.Data.ExternalAccount externalAccount, TORLAFENClient client) {
			if (externalAccount == null) {
				return null;
			}
			return new ExternalAccount(externalAccount.Spec, client.ClearingHouses[externalAccount.CHID], externalAccount.FirmID);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public PostAllocationBlockItem Add(ExternalAccount account, int lots, double allocationPrice) {
			PostAllocationBlockItem item = new PostAllocationBlockItem(account, lots, allocationPrice);
			Items.Add(item);
			return item;
		}

		public PostAllocationBlockItem Add(Account account, int lots, double allocationPrice) {
			PostAllocationBlockItem item = new PostAllocationBlockItem(account, lots, allocationPrice);
			Items.Add(item);
			return item;
		}

		/// <summary>
		/// Runs the checks in a fixed order and returns the first failure. Account and structure
		/// checks come first, then quantity, then price, so a price mismatch is reported only after
		/// the lots already match.
		/// </summary>
		public TORLAFEN.Data.PostAllocationCheckResult CheckPostAllocationInstructions(Order order, Contract contract) {
			// The order's own account must allow post-allocation at all.
			if (order.Account == null || order.Account.PostAllocationPermission == TORLAFEN.Data.PostAllocationPermission.None) {
				return TORLAFEN.Data.PostAllocationCheckResult.InvalidAccount;
			}

			if (!Valid) {
				return TORLAFEN.Data.PostAllocationCheckResult.InvalidAllocationBlock;
			}

			if (!AllocationBlock.IsValidABAccounts(Items.Convert(i => i.Account))) {
				return TORLAFEN.Data.PostAllocationCheckResult.InvalidAccountTypes;
			}

			// The first item with an internal account must be at the same clearing house as the
			// order's account.
			var item = Items.First(i => i.Account != null);
			if (item != null && item.Account.CH.ID != order.Account.CH.ID) {
				return TORLAFEN.Data.PostAllocationCheckResult.InvalidAccount;
			}

			// This branch runs when every item is an internal account that is neither Giveup nor
			// CME106R. An InternalOnly permission then rejects the block, and the order must also
			// be Completed.
			if (!Items.Any(i => i.Account == null || i.Account.Type == TORLAFEN.Data.AccountType.Giveup || i.Account.Type == TORLAFEN.Data.AccountType.CME106R)) {
				if (order.Account.PostAllocationPermission == TORLAFEN.Data.PostAllocationPermission.InternalOnly) {
					return TORLAFEN.Data.PostAllocationCheckResult.InvalidAllocationBlock;
				}
				if (order.CurrentState != TORLAFEN.Data.OrderState.Completed) {
					return TORLAFEN.Data.PostAllocationCheckResult.OrderShouldBeComplete;
				}
			}

			// Orders on Wash accounts cannot allocate to external accounts.
			if (order.Account.Type == TORLAFEN.Data.AccountType.Wash && Items.Any(i => i.Account == null)) {
				return TORLAFEN.Data.PostAllocationCheckResult.InvalidAccount;
			}

			// Collects the order's fills for this contract as a single leg. Exactly one group is
			// expected.
			var list = order.Fills.GetLeggedFills(Tools.Single(new Leg(contract, 1, 1)));

			if (list.Count != 1) {
				return TORLAFEN.Data.PostAllocationCheckResult.InvalidDistribution;
			}

			var orderLegFills = list[0];

			// This is a total notional (price times lots, summed), not an average price.
			double allocationPrice = Items.Sum(x => x.AllocationPrice * x.Lots);

			double eps;

			int totalItemsCount = TotalLots;

			if (orderLegFills.FilledQty != totalItemsCount) {
				return TORLAFEN.Data.PostAllocationCheckResult.QuantityNotMatched;
			}

			if (order.Contract.IsCompound && (order.Contract.Legs.First(l => l.Contract == contract) == null)) {
				// in this case there is no sense to check compound order fill price
				return TORLAFEN.Data.PostAllocationCheckResult.InvalidDistribution;
			}

			double legFillsSumPrice = orderLegFills.AvgFillPrice*orderLegFills.FilledQty;

			eps = contract.TickSize/100d;
			if (!Tools.EqualDouble(allocationPrice, legFillsSumPrice, eps)) {
				return TORLAFEN.Data.PostAllocationCheckResult.PriceNotMatched;
			}

			// Detects average-price allocation: every item is at the average price while some fill
			// is at a different price. This is allowed only for APS blocks, and only when every
			// item is an internal account that is not Giveup.
			double avgPrice = allocationPrice / totalItemsCount;
			if (Tools.All(Items, ab => Tools.EqualDouble(ab.AllocationPrice, avgPrice, eps)) && 
				Tools.Any(orderLegFills.Fills, fill => !Tools.EqualDouble(fill.Price, avgPrice, eps))) {
				if (!IsAPS) {
					return TORLAFEN.Data.PostAllocationCheckResult.InvalidDistribution;
				}

				if (Items.Any(ab => ab.Account == null || ab.Account.Type == TORLAFEN.Data.AccountType.Giveup)) {
					return TORLAFEN.Data.PostAllocationCheckResult.InvalidAPSAccount;
				}
				return TORLAFEN.Data.PostAllocationCheckResult.OK;
			}

			// by fill prices
			foreach (var fill in orderLegFills.Fills.GroupBy(fill => fill.Price).Convert(pair => new Pair<double, int>(pair.Left, pair.Right.Sum(fill => fill.Quantity)))) {
				if (Items.Sum(item => Tools.EqualDouble(fill.Left, item.AllocationPrice, eps) ? item.Lots : 0) != fill.Right) {
					return TORLAFEN.Data.PostAllocationCheckResult.PriceNotMatched;
				}
			}
			
			return TORLAFEN.Data.PostAllocationCheckResult.OK;
		}

		/// <summary>
		/// The external account is built inline here. Unlike ExternalAccount.Serialize, CHID is
		/// written as 0 when there is no clearing house.
		/// </summary>
		internal TORLAFEN.Data.PostAllocationBlock Serialize() {
			return new TORLAFEN.Data.PostAllocationBlock {
				AllocationRule = IsAPS 
					? TORLAFEN.Data.AllocationRule.PostAllocationAPS 
					: TORLAFEN.Data.AllocationRule.PostAllocation,
				AllocationMap = new List<TORLAFEN.Data.PostAllocationPair>(Items.Convert(item => new TORLAFEN.Data.PostAllocationPair {
					AccountID = item.Account != null ? item.Account.ID : 0,
					ExternalAccount = item.ExternalAccount != null ? new TORLAFEN.Data.ExternalAccount {
						Spec = item.ExternalAccount.Spec,
						FirmID = item.ExternalAccount.FirmID,
						CHID = item.ExternalAccount.ClearingHouse != null ? item.ExternalAccount.ClearingHouse.ID : 0
					} : null,
					AllocationPrice = item.AllocationPrice,
					Weight = item.Lots
				}))
			};
		}
	}

	/// <summary>
	/// An account outside the client's account list, named by its Spec and placed by a clearing
	/// house or a firm ID.
	/// </summary>
	public class ExternalAccount {
		public ExternalAccount(string spec, ClearingHouse clearingHouse, string firmID) {
			Spec = spec;
			ClearingHouse = clearingHouse;
			FirmID = firmID;
		}

		public string Spec {
			get;
			private set;
		}

		public ClearingHouse ClearingHouse {
			get;
			private set;
		}

		public string FirmID {
			get;
			private set;
		}

		/// <summary>
		/// Shows the clearing house name when one is set, and the firm ID otherwise. For example,
		/// Spec "X" with no clearing house and FirmID "F" gives "X (F)".
		/// </summary>
		public string FullName {
			get {
				return string.Format("{0} ({1})", Spec, ClearingHouse != null ? ClearingHouse.Name : FirmID);
			}
		}

		/// <summary>
		/// Spec is required, along with either a firm ID or a clearing house.
		/// </summary>
		public bool Valid {
			get {
				return (!string.IsNullOrEmpty(FirmID) || ClearingHouse != null) && !string.IsNullOrEmpty(Spec);
			}
		}

		internal TORLAFEN.Data.ExternalAccount Serialize() {
			var result = new TORLAFEN.Data.ExternalAccount {
				Spec = Spec,
				FirmID = FirmID
			};
			if (ClearingHouse != null) {
				result.CHID = ClearingHouse.ID;
			}
			return result;
		}
	}

	/// <summary>
	/// Keeps one allocation block per contract ID for an order. It caches the overall state and
	/// recomputes it only when the order has new fills or state changes.
	/// </summary>
	public class PostAllocationInstructions {
		private readonly Order _order;
		private readonly Dictionary<int, PostAllocationBlock> _allocationBlocks = new Dictionary<int, PostAllocationBlock>();
		/// <summary>
		/// -1 sits below any real ID, so the next State read recomputes. This holds even for an
		/// order with no fills or states, whose ID comes out as 0.
		/// </summary>
		private int _cacheSupportID = -1;
		private TORLAFEN.Data.PostAllocationState _state = TORLAFEN.Data.PostAllocationState.None;

		internal PostAllocationInstructions(Order order) {
			_order = order;
		}

		/// <summary>
		/// Returns null when the contract has no block.
		/// </summary>
		public PostAllocationBlock this[Contract contract] {
			get {
				PostAllocationBlock item;
				_allocationBlocks.TryGetValue(contract.ID, out item);
				return item;
			}
			// Replacing a block resets the cache so the next State read reflects it.
			internal set {
				_allocationBlocks[contract.ID] = value;
				_cacheSupportID = -1;
			}
		}

		/// <summary>
		/// Uses the highest ID among the last fill and the last order state as a change marker.
		/// GetState runs only when that marker has moved past the cached one.
		/// </summary>
		public TORLAFEN.Data.PostAllocationState State {
			get {
				int orderSeqid = _order.Fills.Count > 0 ? _order.Fills.Last.ID : 0;
				if (_order.States.Count > 0) {
					orderSeqid = Math.Max(orderSeqid, _order.States.Last.ID);
				}
				if (_cacheSupportID < orderSeqid) {
					_cacheSupportID = orderSeqid;
					_state = GetState();
				}
				return _state;
			}
		}

		/// <summary>
		/// Every contract of the order (each leg if the order is compound) needs a block that
		/// passes CheckPostAllocationInstructions. Any missing or failing block makes the state
		/// Incomplete.
		/// </summary>
		private TORLAFEN.Data.PostAllocationState GetState() {
			if (_allocationBlocks.Count == 0) {
				return TORLAFEN.Data.PostAllocationState.None;
			}

			var d = _order.Contract.IsCompound ? _order.Contract.Legs.Convert(l => l.Contract).ToDictionary(c => c.ID) : new Dictionary<int, Contract> { { _order.Contract.ID, _order.Contract } };

			foreach (var contract in d.Values) {
				PostAllocationBlock block = this[contract];
				if (block == null) {
					return TORLAFEN.Data.PostAllocationState.Incomplete;
				}

				var result = block.CheckPostAllocationInstructions(_order, contract);

				if (result != TORLAFEN.Data.PostAllocationCheckResult.OK) {
					return TORLAFEN.Data.PostAllocationState.Incomplete;
				}
			}
			// If there are more blocks than the order has contracts, the extras belong to no leg,
			// so the state stays Incomplete.
			return d.Count < _allocationBlocks.Count ? TORLAFEN.Data.PostAllocationState.Incomplete : TORLAFEN.Data.PostAllocationState.Complete;
		}
	}

	/// <summary>
	/// Turns each quote-details section from the data layer into a PropertyList keyed by property
	/// name.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class QuoteDetails {
		public readonly PropertyList AnalystRecommendations;
		public readonly string Description;
		public readonly PropertyList Details;
		public readonly PropertyList DividendInformation;
		public readonly PropertyList EarningsPerShare;
		public readonly PropertyList Fundamentals;
		public readonly PropertyList KeyValuationRatios;
		public readonly PropertyList OptionStatistics;

		internal QuoteDetails(TORLAFEN.Data.QuoteDetails data) {
			Description = data.Description;
			Details = CreatePropList(data.Details);
			Fundamentals = CreatePropList(data.Fundamentals);
			EarningsPerShare = CreatePropList(data.EarningsPerShare);
			AnalystRecommendations = CreatePropList(data.AnalystRecommendations);
			DividendInformation = CreatePropList(data.DividendInformation);
			KeyValuationRatios = CreatePropList(data.KeyValuationRatios);
			OptionStatistics = CreatePropList(data.OptionStatistics);
		}

		/// <summary>
		/// A null section gives an empty PropertyList rather than null, so callers can read every
		/// field without null checks.
		/// </summary>
		private PropertyList CreatePropList(List<TORLAFEN.Data.QuoteDetailsProperty> list) {
			var result = new PropertyList();

			if (list != null) {
				foreach (var item in list) {
					result.Add(item.Name, item.Value);
				}
			}
			return result;
		}
	}
}
