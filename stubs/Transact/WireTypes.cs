// A stand-in for the Transact API's wire types (TAWireTypesCPPWrapper), written for this project: contracts, accounts,
// account positions, orders and price records, built from the shared simulated market.
using System;
using System.Globalization;
using SimMarket;
using Transact.CommonEnums;

namespace TAWireTypesCPPWrapper
{
    public sealed class WireAccountWrapper
    {
        public int accountID;
        internal string Name;
    }

    public sealed class WireContractWrapper
    {
        internal readonly Instrument Instrument;

        internal WireContractWrapper(int id, Instrument instrument)
        {
            contractID = id;
            Instrument = instrument;
        }

        public int contractID { get; }
        public string name { get { return Instrument.Symbol; } }

        public double TicksToDecimal(int ticks)
        {
            return Math.Round(ticks * Instrument.TickSize, Instrument.Decimals);
        }

        public string TicksToDisplay(int ticks)
        {
            return TicksToDecimal(ticks).ToString("F" + Instrument.Decimals, CultureInfo.InvariantCulture);
        }

        internal int ToTicks(double price)
        {
            return (int)Math.Round(price / Instrument.TickSize);
        }
    }

    public sealed class WireAccountContractWrapper
    {
        public WireContractWrapper Contract;
        public int position;
    }

    /// <summary>An order as the order API reports it; prices in ticks. A fill record carries that fill's quantity and price.</summary>
    public sealed class WireOrderWrapper
    {
        public int accountID, contractID, apiOrderID, orderID, originalOrderID;
        public bool isBuy;
        public enumOrderTypes orderType;
        public enumOrderRestrictions orderRestriction;
        public enumOrderStatus orderStatus;
        public int price, stopPrice, quantity, originalQuantity, remainingQuantity, filledQuantity, filledPrice;

        internal WireOrderWrapper Copy()
        {
            return (WireOrderWrapper)MemberwiseClone();
        }
    }

    /// <summary>
    /// One price record of a contract's stream: a depth record (the whole book, with one side's best in
    /// Side/TickPrice/Qty) or a trade record; LastPrice/LastSize are the latest trade. Prices in ticks.
    /// </summary>
    public sealed class WirePriceWrapper : IDisposable
    {
        private readonly WireContractWrapper _contract;
        private readonly Level[] _bids, _asks;

        internal WirePriceWrapper(WireContractWrapper contract, enumPriceType type, Book book, enumBuySell side, Tick last)
        {
            _contract = contract;
            PriceType = type;
            _bids = book == null ? new Level[0] : book.Bids;
            _asks = book == null ? new Level[0] : book.Asks;
            MaxDepth = Math.Max(_bids.Length, _asks.Length);
            Side = (char)side;
            if (last != null)
            {
                LastPrice = contract.ToTicks(last.Price);
                LastSize = last.Size;
            }
            if (type == enumPriceType.otTrade)
            {
                TickPrice = LastPrice;
                Qty = LastSize;
            }
            else
            {
                GetBid(0, out int bid, out ushort bidSize);
                GetAsk(0, out int ask, out ushort askSize);
                TickPrice = side == enumBuySell.osBuy ? bid : ask;
                Qty = side == enumBuySell.osBuy ? bidSize : askSize;
            }
        }

        public int TransactID { get { return _contract.contractID; } }
        public enumPriceType PriceType { get; }
        public char Side { get; }
        public int TickPrice { get; }
        public int Qty { get; }
        public int LastPrice { get; }
        public int LastSize { get; }
        public int MaxDepth { get; }

        /// <summary>A level past the end of the book gives price 0 and size 0.</summary>
        public void GetBid(short level, out int price, out ushort qty)
        {
            price = level < _bids.Length ? _contract.ToTicks(_bids[level].Price) : 0;
            qty = (ushort)(level < _bids.Length ? _bids[level].Size : 0);
        }

        public void GetAsk(short level, out int price, out ushort qty)
        {
            price = level < _asks.Length ? _contract.ToTicks(_asks[level].Price) : 0;
            qty = (ushort)(level < _asks.Length ? _asks[level].Size : 0);
        }

        public double TicksToDecimal(int ticks)
        {
            return _contract.TicksToDecimal(ticks);
        }

        public void Dispose()
        {
        }
    }
}
