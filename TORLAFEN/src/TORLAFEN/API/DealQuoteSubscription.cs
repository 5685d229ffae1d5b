/*
 * Price subscription of the DealQuote type that carries a side, a second contract and a second
 * quantity, and appends them to each subscribe and unsubscribe request built by the base class.
 */
using System;
using TORLAFEN.Data;
using TORLAFEN.Protocol;

namespace TORLAFEN.API
{
    /// <summary>
    /// Represents a deal quote subscription for swap or forwards prices. 
    /// </summary>
    public class DealQuoteSubscription: Subscription
    {
        public readonly OrderSide Side;

        public readonly Contract SwapToContract;
        private int _quantity2;

        internal DealQuoteSubscription(Contract contract, Contract swapToContract, int quantity, int quantity2, Currency currency, OrderSide side, DateTime endDate)
            : base(currency, contract, DateTime.MinValue, endDate, quantity, true, SubscriptionType.DealQuote)
        {
            SwapToContract = swapToContract;
            Side = side;
            Quantity2 = quantity2;
        }

        public int Quantity
        {
            // The first quantity is stored in the base class's IntInterval slot, where the
            // constructor passes it.
            get { return IntInterval; }
        }

        public int Quantity2
        {
            get { return _quantity2; }
            private set { _quantity2 = value; }
        }

        internal override bool Valid
        {
            // Requires a positive first quantity and a forex contract; the side may be Buy, Sell
            // or None.
            get { return Quantity > 0 && Contract != null && Contract.IsForex && (Side == OrderSide.Buy || Side == OrderSide.Sell || Side == OrderSide.None); }
        }

        private PriceRequest Extend(PriceRequest req)
        {
            // A missing currency or second contract is sent as ID 0.
            req.CurrencyID = Currency != null ? Currency.ID : 0;
            req.DealQuoteRequest = new DealQuoteRequest() {Side = Side, SecondLegContractID = SwapToContract != null ? SwapToContract.ID : 0, SecondLegQty = Quantity2};
            return req;
        }

        internal override PriceRequest ToSubscribeReq()
        {
            return Extend(base.ToSubscribeReq());
        }

        internal override PriceRequest ToUnsubscribeReq()
        {
            return Extend(base.ToUnsubscribeReq());
        }
    }
}
