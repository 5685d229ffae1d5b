/*
 * Holds one version of an order's parameters: quantity, type, prices, flags, execution
 * instruction, trading session and active window. It is built from a TORLAFEN.Data.OrderVersion
 * and linked both ways to the Command that came with it. Update refreshes it from a newer data
 * record. Clone copies it, onto another order if one is given, and keeps only the prices its type
 * uses. Serialize turns it back into an OrderVersion, defaulting the session and attaching the
 * contract's current bid and ask. GetTypePriceString and ToString build the display text, with one
 * format for custom compounds and another for single contracts.
 */
#region Using Directives

using System;
using TORLAFEN.API.Bases;

#endregion

namespace TORLAFEN.API {
    public class Version : OrderChild {
        #region Props

        private Int32 _quantity;
        private TORLAFEN.Data.OrderType _type;
        private Double _price;
        private Double _price2;
        private String _comments;
        private TORLAFEN.Data.OrderFlags _flags;
        private TORLAFEN.Data.ExecInst _execInst;
        private TORLAFEN.Data.TradingSession _tradingSession;
        private Command _command;
        private ExtendedData _extData;
        private DateTime _start;
        private DateTime _end;
        /// <summary>
        ///     Amount of shares
        /// </summary>
        public Int32 Quantity {
            get { return _quantity; }
            internal set { _quantity = value; }
        }

        /// <summary>
        ///     Type of order
        /// </summary>
        public TORLAFEN.Data.OrderType Type {
            get { return _type; }
            internal set { _type = value; }
        }

        /// <summary>
        ///     Prices and compound information
        /// </summary>
        public Double Price {
            get { return _price; }
            internal set { _price = value; }
        }

        /// <summary>
        /// Second price of the version. Clone copies it only when the type uses two or more prices
        /// or when the target order has a custom compound.
        /// </summary>
        public Double Price2 {
            get { return _price2; }
            internal set { _price2 = value; }
        }

        /// <summary>
        ///     Comments
        /// </summary>
        public String Comments {
            get { return _comments; }
            internal set { _comments = value; }
        }

        /// <summary>
        ///     Flags
        /// </summary>
        public TORLAFEN.Data.OrderFlags Flags {
            get { return _flags; }
            internal set { _flags = value; }
        }

        /// <summary>
        ///     Execution instructions
        /// </summary>
        public TORLAFEN.Data.ExecInst ExecInst {
            get { return _execInst; }
            internal set { _execInst = value; }
        }

        /// <summary>
        ///     Trading Session specified in this version
        /// </summary>
        public TORLAFEN.Data.TradingSession TradingSession {
            get { return _tradingSession; }
            internal set { _tradingSession = value; }
        }

        /// <summary>
        ///     Operation associated with this version
        /// </summary>
        public Command Command {
            get { return _command; }
            internal set { _command = value; }
        }

        /// <summary>
        ///     Contains version-specific data
        /// </summary>
        public ExtendedData ExtData {
            get { return _extData; }
            internal set { _extData = value; }
        }

        /// <summary>
        ///     Top level order
        /// </summary>
        public Order OsmRoot {
            // Only a version whose ExtData is an OSM ChildOrder has a top level order; any other
            // extension data, or none, yields null.
            get {
                return ExtData is TORLAFEN.API.OSM.ChildOrder
                           ? ((TORLAFEN.API.OSM.ChildOrder) ExtData).OsmRoot
                           : null;
            }
        }

        /// <summary>
        ///     Time when the order became active
        /// </summary>
        public DateTime Start {
            get { return _start; }
            internal set { _start = value; }
        }

        /// <summary>
        ///     Time when the order becomes inactive
        /// </summary>
        public DateTime End {
            get { return _end; }
            internal set { _end = value; }
        }
        #endregion

        #region Ctor
        internal Version(Order order, TORLAFEN.Data.OrderVersion version, Command command)
            : base(version.ID, order) {
            Quantity = version.Quantity;
            Type = version.Type;
            Price = version.Price;
            Price2 = version.Price2;
            Comments = version.Comments;
            Flags = version.Flags;
            ExecInst = version.ExecInst;
            TradingSession = version.TradingSession;
            Start = version.Start;
            End = version.End;
            Command = command;
            // The back link lets the command reach this version. A null command is allowed and
            // leaves the version with no Command.
            if (command != null)
                command.Version = this;
        }

        /// <summary>
        /// Refreshes the fields from a newer data record. Unlike the constructor, it leaves
        /// TradingSession, Command and ExtData as they are.
        /// </summary>
        internal void Update(TORLAFEN.Data.OrderVersion version) {
            Quantity = version.Quantity;
            Type = version.Type;
            Price = version.Price;
            Price2 = version.Price2;
            Comments = version.Comments;
            Flags = version.Flags;
            ExecInst = version.ExecInst;
            Start = version.Start;
            End = version.End;
        }

        /// <summary>
        /// Blank version with ID 0 that Clone fills in. Its Start and End begin at the widest range
        /// a DateTimePicker accepts.
        /// </summary>
        internal Version(Order order)
            : base(0, order) {
            Start = MinimumStart;
            End = MaximumEnd;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Copies this version onto its own order.
        /// </summary>
        internal Version Clone() {
            return Clone(Order);
        }

        /// <summary>
        /// The copy gets ID 0 and no Command; only the fields set below carry over.
        /// </summary>
        internal Version Clone(Order order) {
            var clone = new Version(order);
            clone.Quantity = Quantity;
            clone.Type = Type;
            // GetPriceCount gives how many prices the type uses. For example, a count of 1 copies
            // Price, and Price2 stays 0 unless the target order is a custom compound.
            int count = OrderDraft.GetPriceCount(Type);
            if (count >= 1)
                clone.Price = Price;
            if (count >= 2 || order.CustomCompound != null)
                clone.Price2 = Price2;
            clone.Comments = Comments;
            clone.Flags = Flags;
            clone.Start = Start;
            clone.End = End;
            // ExtData goes through its own Clone method instead of being assigned, and null stays
            // null.
            clone.ExtData = ExtData == null ? null : ExtData.Clone();
            clone.ExecInst = ExecInst;
            clone.TradingSession = TradingSession;
            return clone;
        }

        /// <summary>
        /// Builds the data record for this version; Comments pass through Tools.StrLimit with a
        /// limit of 64.
        /// </summary>
        internal TORLAFEN.Data.OrderVersion Serialize() {
            var ov = new TORLAFEN.Data.OrderVersion {
                                                   OrderID = Order.ID,
                                                   Quantity = Quantity,
                                                   Type = Type,
                                                   Price = Price,
                                                   Price2 = Price2,
                                                   Comments = Tools.StrLimit(Comments, 64),
                                                   Flags = Flags,
                                                   ExecInst = ExecInst
                                               };
            // An Unspecified session is sent as Main when the order has no contract or an equity
            // contract. Any other session, or Unspecified on a non-equity contract, passes through
            // unchanged.
            if (TradingSession == TORLAFEN.Data.TradingSession.Unspecified && (Order.Contract == null || Order.Contract.IsEquityAsset)) {
                ov.TradingSession = TORLAFEN.Data.TradingSession.Main;
            } else {
                ov.TradingSession = TradingSession;
            }
            ov.Start = Start;
            ov.End = End;
            // The contract's current quote, when there is one, is attached as bid and ask. With no
            // contract or no quote, these stay at the record's defaults.
            if (Order.Contract != null) {
                Price quote = Order.Contract.CurrentPrice;
                if (quote != null) {
                    ov.BidPrice = quote.BidPrice;
                    ov.AskPrice = quote.AskPrice;
                }
            }
            return ov;
        }

        /// <summary>
        /// A type with no prices gives Market. A price within 1e-8 of zero gives Even, a positive
        /// price Debit, and a negative price Credit. For example, Price -1.25 fails the zero test
        /// and is not positive, so it gives Credit.
        /// </summary>
        internal CustomCompoundOrderType GetCompoundOrderType() {
            if (OrderDraft.GetPriceCount(Type) == 0)
                return CustomCompoundOrderType.Market;

            if (Math.Abs(Price) < 1e-8)
                return CustomCompoundOrderType.Even;

            return Price > 0 ? CustomCompoundOrderType.Debit : CustomCompoundOrderType.Credit;
        }

        public string GetTypePriceString() {
            if (Order.CustomCompound != null && Order.CustomCompound.Legs.Count > 0 && Order.CustomCompound.Legs[0].Contract.IsEquityAsset) {
                var customCompoundOrderType = GetCompoundOrderType();
                // Market uses the first format string, and other kinds use the enum name. Debit
                // and Credit then append the absolute price, because the word already carries the
                // sign: -1.25 shows as "Credit" followed by 1.25 in the first leg's format.
                var sb = new System.Text.StringBuilder(customCompoundOrderType == CustomCompoundOrderType.Market
                                                            ? Strings.OrderTypeFmts[0]
                                                            : customCompoundOrderType.ToString());
                if ((customCompoundOrderType == CustomCompoundOrderType.Debit || customCompoundOrderType == CustomCompoundOrderType.Credit) && Order.CustomCompound.Legs.Count > 0) {
                    var contract = Order.CustomCompound.Legs[0].Contract;
                    sb.Append(" ").Append(contract.PriceToString(Math.Abs(Price)));
                }
                if (Flags != TORLAFEN.Data.OrderFlags.None) {
                    sb.Append(" ").Append(Flags);
                }
                if (ExecInst == TORLAFEN.Data.ExecInst.AON) {
                    sb.Append(" ").Append(TORLAFEN.Data.ExecInst.AON);
                }
                return sb.ToString();
            } else {
                // The format is indexed by the integer value of Type, so OrderTypeFmts needs an
                // entry for each OrderType. Prices print as empty text when the order has no
                // contract.
                var str = string.Format(Strings.OrderTypeFmts[(int) Type], GetFirstPrice(Order), GetSecondPrice(Order));
                if (Flags != TORLAFEN.Data.OrderFlags.None) {
                    str += " " + Flags;
                }
                if (ExecInst == TORLAFEN.Data.ExecInst.AON) {
                    str += " " + TORLAFEN.Data.ExecInst.AON;
                }
                if (Order.Contract != null && Order.Contract.IsEquityAsset) {
                    // Applies to equity orders with no flags that are still working in the Main or
                    // Unspecified session; all other equity orders get the trading session name
                    // appended instead.
                    if (Flags == TORLAFEN.Data.OrderFlags.None && Tools.IsWorking(Order.CurrentState) && (Order.TradingSession == TORLAFEN.Data.TradingSession.Main || Order.TradingSession == TORLAFEN.Data.TradingSession.Unspecified)) {
                        var currentDate = DateTime.Today;
                        bool hasError = false;
                        // Only the first working state found in States is examined, and the loop
                        // stops after it whether or not it matched. A match means the order became
                        // working today at or after the contract's stop time.
                        foreach (State state in Order.States.Values) {
                            if (Tools.IsWorking(state.OrderState)) {
                                if (state.Timestamp.ToLocalTime().Date == currentDate && Order.Contract.StopTime <= state.Timestamp.ToLocalTime().TimeOfDay) {
                                    hasError = true;
                                }
                                break;
                            }
                        }
                        // The appended date is the next day, with Saturday moved on to Monday. For
                        // example, on a Friday the text ends with the following Monday's date in
                        // MM-dd-yy form.
                        if (hasError) {
                            var dt = currentDate.AddDays(1);
                            if (dt.DayOfWeek == DayOfWeek.Saturday) {
                                dt = dt.AddDays(2);
                            }
                            str += dt.ToString(" (MM-dd-yy)");
                        }
                    } else {
                        var session = Strings.FormatTradingSession(TradingSession);
                        if (!string.IsNullOrEmpty(session)) {
                            str = str + " " + session;
                        }
                    }
                }
                return str;
            }
        }

        private string GetFirstPrice(Order order) {
            return GetGenericPrice(order, Price);
        }

        private string GetSecondPrice(Order order) {
            return GetGenericPrice(order, Price2);
        }

        /// <summary>
        /// Uses the contract's own price formatting and returns empty text when there is no
        /// contract.
        /// </summary>
        private string GetGenericPrice(Order order, double price) {
            var contract = Order.Contract;
            return contract != null ? contract.PriceToString(price) : string.Empty;
        }

        /// <summary>
        /// An order with no contract but a custom compound prints the compound and its type/price
        /// text. Otherwise the text is side, quantity and contract, type/price, the optional at and
        /// until times, and the extension data.
        /// </summary>
        public override string ToString() {
            if (Order.Contract == null && Order.CustomCompound != null) {
                return string.Format("{0} {1}", Order.CustomCompound.ToContract(), GetTypePriceString());
            } else {
                var strContr = string.Format("{0} {1}", Strings.FormatQuantity(Order.Contract, Quantity), Order.Contract);
                var ext = ExtData as GtxExtendedData;
                // A ForexForward contract whose GTX extension is RightHand is described from the
                // other currency, with the side reversed. The first word of the symbol is split on
                // '/', so "EUR/USD" gives "EUR (to <opposite side> USD <quantity>)". A symbol that
                // does not split into exactly two parts keeps the usual text.
                if (Order.Contract != null && Order.Contract.BaseContract.ContractKind == TORLAFEN.Data.ContractKind.ForexForward && ext != null && ext.RightHand) {
                    var split = Order.Contract.Symbol.Split(' ')[0].Split('/');
                    if (split.Length == 2) {
                        var cash = split[0];
                        var currency = split[1];
                        strContr = string.Format("{0} (to {1} {2} {3})", cash, Strings.FormatSide(Order.Contract, Order.IsBuySide ? TORLAFEN.Data.OrderSide.Sell : TORLAFEN.Data.OrderSide.Buy), currency, Strings.FormatQuantity(Order.Contract, Quantity));
                    }
                }
                return string.Format("{0} {1} {2} {3}{4}{5}{6}",
                                     Order.Contract != null ? Strings.FormatSide(Order.Contract, Order.Side) : Order.Side.ToString(), strContr, string.Empty, GetTypePriceString(),
                                     Strings.FormatExectime(" at ", Start), Strings.FormatExectime(" until ", End), ExtData != null ? " " + ExtData : string.Empty);
            }
        }
        #endregion

        /// <summary>
        /// Limits of the DateTimePicker range; the blank constructor uses them as the defaults for
        /// Start and End.
        /// </summary>
        public static DateTime MinimumStart = System.Windows.Forms.DateTimePicker.MinimumDateTime;
        public static DateTime MaximumEnd = System.Windows.Forms.DateTimePicker.MaximumDateTime;
    }
}
