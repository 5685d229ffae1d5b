/*
 * Presents one execution of an order as a read-only API object built from a data-layer fill
 * record. The constructor copies the record's values once; afterward only Active and ExtData can
 * change, and only from inside the assembly. Derived values read through to the owning order and
 * contract: the commission is converted into the account's base currency, and the trade date is
 * found from the contract's day close. Serialize turns the object back into a data record.
 */
using System;
using TORLAFEN.Data;

namespace TORLAFEN.API
{
    public sealed class Fill : OrderChild
    {
        private readonly FillType _fillType = FillType.General;
        private readonly string _comments;
        private readonly double _commission;
        private readonly double _price;
        private readonly int _quantity;
        private readonly DateTime _timestamp;
        private readonly Contract _contract;

        internal Fill(Order order, TORLAFEN.Data.Fill fill, Contract contract, Currency commissionCurrency) : base(fill.ID, order)
        {
            _quantity = fill.Quantity;
            _price = fill.Price;
            // A null comment becomes empty, so Comments and ToString do not have to handle null.
            _comments = fill.Comments ?? string.Empty;
            _timestamp = fill.Timestamp;
            Active = fill.Active;
            _commission = fill.Commission;
            _fillType = fill.FillType;
            _contract = contract;
            CommissionCurrency = commissionCurrency;
        }

        public int Quantity
        {
            get { return _quantity; }
        }

        public double Price
        {
            get { return _price; }
        }

        public string Comments
        {
            get { return _comments; }
        }

        public DateTime Timestamp
        {
            get { return _timestamp; }
        }

        private bool _active;
        public bool Active
        {
            get { return _active; }
            internal set { _active = value; }
        }

        public double Commission
        {
            get { return _commission; }
        }

        private Currency _commissionCurrency;
        public Currency CommissionCurrency
        {
            get { return _commissionCurrency; }
            private set { _commissionCurrency = value; }
        }

        internal double CommissionInBaseCurrency
        {
            get
            {
                // Converts by the ratio of the two currencies' current prices. Example: a
                // commission of 10 in a currency priced 1.2, with a base currency priced 1.0,
                // gives 10 * 1.2 / 1.0 = 12.
                return _commission * CommissionCurrency.CurrentPrice / Order.Account.BaseCurrency.CurrentPrice;
            }
        }

        public FillType Type
        {
            get { return _fillType; }
        }

        public Contract Contract
        {
            get { return _contract; }
        }

        public Order OsmChild
        {
            // Null whenever no extended data has been attached.
            get { return ExtData == null ? null : ExtData.OsmChild; }
        }

        private FillExtendedData _extData;
        public FillExtendedData ExtData
        {
            get { return _extData; }
            internal set { _extData = value; }
        }

        public DateTime TradeDate
        {

            get
            {
                DateTime timeStamp = Timestamp;
                // The timestamp is converted to local time before the business day is picked from
                // the contract's day close, so the result depends on the machine's time zone.
                return TORLAFEN.Data.BaseContract.GetBusinessDay(timeStamp.ToLocalTime(),
                    Contract.BaseContract.DayClose, TimeSpan.Zero);
            }
        }

        internal TORLAFEN.Data.Fill Serialize()
        {
            // Only ID, order, quantity, price, time, type and contract are written; commission,
            // comments and Active are not. The contract falls back to the order's contract when
            // the fill has none.
            var outFill = new TORLAFEN.Data.Fill
            {
                ID = ID,
                OrderID = Order.ID,
                Quantity = Quantity,
                Price = Price,
                Timestamp = Timestamp,
                FillType = _fillType,
                ContractID = _contract != null ? _contract.ID : Order.Contract.ID
            };
            return outFill;
        }

        public override string ToString()
        {
            // Prints quantity@price, then the fill's own symbol only when it differs from the
            // order's contract, then "Cancelled:" for an inactive fill, then the comments. The
            // price is always formatted by the order's contract.
            return $"{Strings.FormatQuantity(_contract ?? Order.Contract, Quantity)}@{Order.Contract.PriceToString(Price)} {(_contract != null && _contract != Order.Contract ? _contract.Symbol + " " : string.Empty)}{(!Active ? "Cancelled:" : "")} {Comments}";
        }
    }
}
