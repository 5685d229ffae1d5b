/*
 * Holds an editable order request as a pair. An Order carries whole-order fields (account, side,
 * contract, route, comments), and a Version carries per-revision fields (quantity, type, prices,
 * flags, times, extended data). A new draft creates an order with ID -1 and a fresh version. A
 * modify draft keeps the live order and edits a clone of its current version; it throws on changes
 * to account, side, contract, route, compound and comments. Most setters write straight through,
 * so nothing is checked until GetInvalidParts gathers every failed check into one OrderParts flag
 * set.
 */
using System;
using System.ComponentModel;
using TORLAFEN.Data;
namespace TORLAFEN.API
{
    public abstract class OrderDraft : MarshalByRefObject
    {
        /// <summary>
        /// Order and Version are set by each subclass constructor, and most accessors dereference
        /// them.
        /// </summary>
        internal Order Order;
        internal Version Version;

        private TORLAFENClient _client;
        internal TORLAFENClient Client
        {
            // With no client given, the draft uses TORLAFENClient.Global, so a draft built without
            // a client follows whatever Global is at the moment of use.
            get { return _client == null ? TORLAFENClient.Global : _client; }
        }

        public OrderDraft(TORLAFENClient client = null)
        {
            _client = client;
        }

        public virtual Account Account
        {
            get { return Order.Account; }
            set { Order.Account = value; }
        }

        public virtual OrderSide Side
        {
            get
            {
                return Order.Side;
            }
            set
            {
                Order.Side = value;
            }
        }

        public virtual Contract Contract
        {
            get { return Order.Contract; }
            set { Order.Contract = value; }
        }

        public virtual int Quantity
        {
            get { return Version.Quantity; }
            set { Version.Quantity = value; }
        }

        public virtual OrderType Type
        {
            get { return Version.Type; }
            set { Version.Type = value; }
        }

        public virtual double Price
        {
            get { return Version.Price; }
            set { Version.Price = value; }
        }

        public virtual double Price2
        {
            get { return Version.Price2; }
            set { Version.Price2 = value; }
        }

        public virtual OrderFlags Flags
        {
            get { return Version.Flags; }
            // Keeps ExecInst's AON bit in step with the AON flag. Example: changing Flags from AON
            // to None removes ExecInst.AON, and changing from None to AON adds it. Assigning the
            // current value does nothing, so an AON bit set directly on ExecInst survives.
            set
            {
                if (Version.Flags != value)
                {
                    // The bit is tested before the XOR because ^= would set the bit if it were
                    // already clear.
                    if (Version.Flags == OrderFlags.AON && (ExecInst & ExecInst.AON) != 0)
                        ExecInst ^= ExecInst.AON;
                    Version.Flags = value;
                    if (Version.Flags == OrderFlags.AON)
                        ExecInst |= ExecInst.AON;
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual CustomCompound CustomCompound
        {
            get { return Order.CustomCompound; }
            set { Order.CustomCompound = value; }
        }
        
        public virtual ExecInst ExecInst
        {
            get { return Version.ExecInst; }
            set { Version.ExecInst = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual TradingSession TradingSession
        {
            get { return Version.TradingSession; }
            set { Version.TradingSession = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual Route Route
        {
            get { return Order.Route; }
            set { Order.Route = value; }
        }

        public virtual string Comments
        {
            get { return Order.Comments; }
            set { Order.Comments = value; }
        }

        public DateTime Start
        {
            get { return Version.Start; }
            set { Version.Start = value; }
        }

        public DateTime End
        {
            get { return Version.End; }
            set { Version.End = value; }
        }

        /// <summary>
        /// PIN lives on the draft itself, not in Order or Version.
        /// </summary>
        private string pin;
        public string PIN
        {
            get { return pin; }
            set { pin = value; }
        }

        public ExtendedData ExtData
        {
            get { return Version.ExtData; }
            set { Version.ExtData = value; }
        }

        public AllocationBlock AllocationBlock
        {
            get { return Order.AllocationBlock; }
            set
            {
                Order.AllocationBlock = value;

                // When a block is set on an order that has no account, the account is taken from
                // the client's wash accounts by matching CH against the first block item's
                // account. The loop does not break, so the last match wins. AccountID is then
                // synced whenever an account is present. Assigning null clears the block but keeps
                // any account.
                if (value != null)
                {
                    if (Order.Account == null && Order.AllocationBlock.Items.Count > 0)
                    {
                        foreach (var item in Client.WashAccounts)
                        {
                            if (item.CH == Order.AllocationBlock.Items.First.Account.CH)
                            {
                                Order.Account = item;
                            }
                        }
                    }
                    if (Order.Account != null) Order.AccountID = Order.Account.ID;
                }
            }
        }

        public virtual Order OsmRoot
        {
            get { return Version.OsmRoot; }
        }

        /// <summary>
        /// Afterward ValidateExtData fails for iceberg and trailing-stop types, because they need
        /// extended data.
        /// </summary>
        public void ClearExtData()
        {
            ExtData = null;
        }

        public void SetTSData(double reference, double delta)
        {
            ExtData = new TrailingStopData(reference, delta);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetEquityTSData(double amount, bool isPercentAmount, TriggerType triggerType)
        {
            throw new NotSupportedException();
        }

        public void SetVBSData(int volume)
        {
            ExtData = new VolumeBasedStopData(volume);
        }

        public void SetIcebergData(int volume)
        {
            ExtData = new IcebergData(volume);
        }

        public void SetGtxData(int minQty, int maxFloor, int matchIncrement, PegScope pegScope, TriggerPriceType triggerPriceType, bool rightHand, AvgPxLimitType avgPxLimit)
        {
            ExtData = new GtxExtendedData(minQty, maxFloor, matchIncrement, pegScope, triggerPriceType, rightHand, avgPxLimit);
        }

        /// <summary>
        /// With no extended data, the draft is valid unless its type needs it. Otherwise the check
        /// is delegated to the data object, and any exception it throws counts as invalid.
        /// </summary>
        internal bool ValidateExtData()
        {
            if (ExtData == null)
                return Type != OrderType.Iceberg && Type != OrderType.TrailingStopLimit && Type != OrderType.TrailingStopLoss;
            try
            {
                ExtData.Validate(this);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns OrderParts.None only when every check passes. An order needs either an account
        /// or an allocation block, and one area can be flagged by several checks.
        /// </summary>
        public virtual OrderParts GetInvalidParts()
        {
            OrderParts parts = OrderParts.None;

            if (Account == null && AllocationBlock == null)
                parts |= OrderParts.Account;

            if (AllocationBlock != null)
            {
                // With a block present, an explicit account must be found among the wash accounts,
                // the block must have items, and every item's account must be one the client
                // knows.
                if (Account != null && Client.WashAccounts[Account.ID] == null)
                    parts |= OrderParts.AllocationBlock;
                else if (AllocationBlock.Items.Count <= 0)
                    parts |= OrderParts.AllocationBlock;
                else
                {
                    // The loop stops at the first unknown account, since one is enough to flag the
                    // block.
                    foreach (var nodeItem in AllocationBlock.Items)
                    {
                        if (!Client.Accounts.ContainsKey(nodeItem.Account.ID))
                        {
                            parts |= OrderParts.AllocationBlock;
                            break;
                        }
                    }

                    // A quantity above the block's total lots must be a whole multiple of it.
                    // Example: TotalLots 3 accepts 2, 3 or 6 but rejects 7. The % is only reached
                    // when Quantity > TotalLots and TotalLots is not 0.
                    if (Quantity > AllocationBlock.TotalLots && AllocationBlock.TotalLots != 0 && Quantity % AllocationBlock.TotalLots != 0)
                        parts |= OrderParts.Quantity | OrderParts.AllocationBlock;
                }
            }

            if (Side == OrderSide.None)
                parts |= OrderParts.Side;

            if (Quantity <= 0)
                parts |= OrderParts.Quantity;

            // Without a contract, the order must carry a custom compound that accepts the
            // version's compound order type. When both a contract and a compound are set, their
            // IDs must match.
            if (Contract == null)
            {
                if (CustomCompound != null)
                {
                    var ctp = Version.GetCompoundOrderType();

                    if (CustomCompound.Verify(ctp) != CustomCompoundError.OK)
                        parts |= OrderParts.CustomCompound;
                }
                else
                    parts |= OrderParts.Contract;
            }
            else if (CustomCompound != null && CustomCompound.ID != Contract.ID)
                parts |= OrderParts.CustomCompound;

            // Catches numbers cast to OrderType that name no member.
            if (!Enum.IsDefined(typeof(OrderType), Type))
                parts |= OrderParts.Type;

            if (!ValidateExtData())
                parts |= OrderParts.ExtendedParams;

            // A route other than the default must list the contract's kind; the default route is
            // exempt by its ID.
            if (Contract != null && Route != null && Route.ID != TORLAFEN.API.Route.Default.ID && !Route.ContractKinds.Has(Contract.BaseContract.ContractKind))
                parts |= OrderParts.Route;

            return parts;
        }

        /// <summary>
        /// Stop-limit and trailing-stop-limit types take two prices, market-style types take none,
        /// and every other type takes one. Example: StopLimit gives 2, MarketOnClose gives 0 and
        /// Limit gives 1.
        /// </summary>
        public static int GetPriceCount(OrderType ordertype)
        {
            return ordertype == OrderType.StopLimit || ordertype == OrderType.TrailingStopLimit
                ? 2
                : ordertype == OrderType.Market || ordertype == OrderType.MarketOnOpen || ordertype == OrderType.MarketOnClose || ordertype == OrderType.MarketToLimit || ordertype == OrderType.MarketOnPitOpen || ordertype == OrderType.MarketOnPitClose
                    ? 0
                    : 1;
        }

        public int GetPriceCount()
        {
            return GetPriceCount(Type);
        }

        public override string ToString()
        {
            // A compound order without a contract prints the compound and the type/price text.
            // Otherwise side, quantity and contract are formatted through the contract, and the
            // raw side name is used when there is no contract.
            return Contract == null && CustomCompound != null
                ? $"{CustomCompound.ToContract()} {Version.GetTypePriceString()}"
                : $"{(Contract != null ? Strings.FormatSide(Contract, Side) : Side.ToString())} {Strings.FormatQuantity(Contract, Quantity)} {Contract} {Version.GetTypePriceString()}";
        }
    }

    public class NewOrderDraft : OrderDraft
    {
        internal NewOrderDraft(TORLAFENClient client = null) : base(client)
        {
            Order = new Order(-1);
            Version = new Version(Order);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public DealQuote DealQuote
        {
            get { return Order.DealQuote; }
            set { Order.DealQuote = value; }
        }
        
        /// <summary>
        /// A deal quote adds checks on top of the base ones and requires a limit order.
        /// </summary>
        public override OrderParts GetInvalidParts()
        {
            OrderParts parts = base.GetInvalidParts();

            if (DealQuote != null)
            {
                if (Type != OrderType.Limit)
                    parts |= OrderParts.Type;

                if (CustomCompound != null)
                {                    
                    // The compound must be a two-leg forex order with both quote data present.
                    // When a subscription exists, each leg's base contract and expiration must
                    // match the subscription's contracts and the quotes' settle dates, leg for
                    // leg.
                    if (CustomCompound.Legs.Count != 2 || !CustomCompound.Legs[0].Contract.IsForex || !CustomCompound.Legs[1].Contract.IsForex || DealQuote.QuoteData == null || DealQuote.QuoteData2 == null ||
                        DealQuote.Subscription != null && (DealQuote.Subscription.Contract.BaseContract != CustomCompound.Legs[0].Contract.BaseContract ||
                        DealQuote.Subscription.SwapToContract.BaseContract != CustomCompound.Legs[1].Contract.BaseContract ||
                        DealQuote.QuoteData.SettleDate != CustomCompound.Legs[0].Contract.ExpirationDate ||
                        DealQuote.QuoteData2.SettleDate != CustomCompound.Legs[1].Contract.ExpirationDate))
                        parts |= OrderParts.CustomCompound;

                    // A price whose magnitude is below float.Epsilon counts as unset, and a
                    // compound deal needs both prices.
                    if (Math.Abs(Price) < float.Epsilon)
                        parts |= OrderParts.Price;
                    if (Math.Abs(Price2) < float.Epsilon)
                        parts |= OrderParts.Price2;
                }
                else
                {
                    // A sell quantity must fall in the quote's min-bid-size to bid-size range, and
                    // a buy quantity in the offer range. Missing quote data flags the quantity
                    // too.
                    if (DealQuote.QuoteData == null ||
                        (Side == OrderSide.Sell && !Quantity.Between(DealQuote.QuoteData.MinBidSize, DealQuote.QuoteData.BidSize)) ||
                        (Side == OrderSide.Buy && !Quantity.Between(DealQuote.QuoteData.MinOfferSize, DealQuote.QuoteData.OfferSize)))
                        parts |= OrderParts.Quantity;
                    // The contract must be forex and, when a subscription exists, must be the
                    // subscribed contract.
                    if (Contract == null || !Contract.IsForex || (DealQuote.Subscription != null && DealQuote.Subscription.Contract != Contract))
                        parts |= OrderParts.Contract;
                }
            }

            return parts;
        }
        /// <summary>
        /// Renders 13 semicolon-separated fields in fixed order: block name or account spec, side,
        /// quantity, compound or symbol, type, flags, price, price2, start, end, exec inst, session
        /// and route. Missing names become empty. Start and End print "default" at their bounds and
        /// otherwise use the local long-time format, so the text depends on culture and time zone.
        /// </summary>
        public static explicit operator string(NewOrderDraft d)
        {
            string template = "{0};{1};{2};{3};{4};{5};{6};{7};{8};{9};{10};{11};{12}";
            return string.Format(template, d.AllocationBlock != null ? d.AllocationBlock.Name : (d.Account != null ? d.Account.Spec : ""),
            d.Side, 
            d.Quantity,
            d.CustomCompound != null
                ? d.CustomCompound.ToString()
                : (d.Contract != null ? d.Contract.Symbol : ""),
            d.Type, 
            d.Flags, d.Price, 
            d.Price2, 
            d.Start > Version.MinimumStart ? d.Start.ToLocalTime().ToLongTimeString() : "default",
            d.End < Version.MaximumEnd ? d.End.ToLocalTime().ToLongTimeString() : "default",
            d.ExecInst, d.TradingSession, 
            d.Route != null ? d.Route.Name : "");
        }
    }

    public class ModifyOrderDraft : OrderDraft
    {
        internal ModifyOrderDraft(Order order, TORLAFENClient client = null)
            : base(client)
        {
            Order = order;
            // Version edits go to a clone, so the order's current version is untouched, while
            // order-level fields still read from the live order.
            Version = order.Versions.Current.Clone();
        }

        /// <summary>
        /// These overrides throw so the draft cannot write order-level fields into the live Order
        /// it shares.
        /// </summary>
        public override Account Account
        {
            get
            {
                return base.Account;
            }
            set
            {
                throw new Exception("Account modification not allowed");
            }
        }
        
        public override OrderSide Side
        {
            get
            {
                return base.Side;
            }
            set
            {
                throw new Exception("Side modification not allowed");
            }
        }

        public override Contract Contract
        {
            get
            {
                return base.Contract;
            }
            set
            {
                throw new Exception("Contract modification not allowed");
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Route Route
        {
            get
            {
                return base.Route;
            }
            set
            {
                throw new Exception("Route modification is not allowed");
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override CustomCompound CustomCompound
        {
            get
            {
                return base.CustomCompound;
            }
            set
            {
                throw new Exception("Custom Compound modification is not allowed");
            }
        }

        /// <summary>
        /// Comments belong to the shared order too, so this setter also throws.
        /// </summary>
        public override string Comments
        {
            get
            {
                return base.Comments;
            }
            set
            {
                throw new Exception("Comments modification is not supported");
            }
        }
    }
}
