/*
 * Adapts one TORLAFEN account to the charting side's account interface. The constructor wraps the
 * account's balances as summaries and hooks nine client-wide TORLAFEN events. Each handler drops
 * events for other accounts, except currency prices, which are client-wide, and turns the rest
 * into wrapper objects passed to every registered listener. ReportInitialData replays the current
 * currencies, balances, positions, orders and fills through those same handlers. Dispose must be
 * called to unhook the handlers, since the client holds references to them. The nested wrappers
 * hold the TORLAFEN objects and read their properties on each access.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DallaNix.Adapter.Common;
using TORLAFEN.API;
using TORLAFEN.Data;
using Currency = TORLAFEN.API.Currency;
using Balance = TORLAFEN.API.Balance;
using CurrencyRate = DallaNix.Adapter.Common.CurrencyRate;

namespace DallaNix.Adapter.S5
{
    /// <summary>
    /// Wraps one TORLAFEN account for the charting side. It listens to client-wide TORLAFEN events and
    /// forwards only those that belong to the wrapped account to the registered listeners.
    /// </summary>
    internal sealed class Account : AccountBase, IDisposable
    {
        /// <summary>
        /// Keyed by currency. It is filled from the account's balances at construction and extended
        /// when a balance event names a currency not seen before; entries are never removed.
        /// </summary>
        private readonly Dictionary<Currency, AccountSummary> _balances;
        /// <summary>
        /// Incoming accounts are compared with this one using != to decide whether an event belongs
        /// to this wrapper.
        /// </summary>
        private readonly TORLAFEN.API.Account _wrappedAccount;
        private readonly TORLAFENClient _api;

        public Account(TORLAFENClient anTorlafenClient, TORLAFEN.API.Account anAccount)
            : base(anAccount.ID.ToString(CultureInfo.InvariantCulture), anAccount.Name, anAccount.ID.ToString(CultureInfo.InvariantCulture), "S5")
        {
            _wrappedAccount = anAccount;
            _api = anTorlafenClient;
            // Each summary wraps the TORLAFEN Balance object itself, so later changes to that
            // balance show through without rebuilding the dictionary.
            _balances = _wrappedAccount.Balances.ToDictionary(balance => balance.Currency, balance => new AccountSummary(balance));

            // Both the summary event and the balance event go to one handler, because each carries
            // an account and a currency and the handler only re-sends the stored summary.
            _api.OnAccountSummaryChanged += processAccountBalanceChanged;
            _api.OnBalanceChanged += processAccountBalanceChanged;
            _api.OnCurrencyPriceChanged += processCurrencyPriceChanged;
            _api.OnDetailedPositionChanged += processPositionChanged;
            _api.OnAvgPositionChanged += processPositionChanged;
            _api.OnOrderConfirmed += processApiOnOrderConfirmed;
            _api.OnOrderFilled += processApiOnOrderFilled;
            _api.OnOrderStateChanged += processApiOnOrderStateChanged;
            _api.OnCommandUpdated += processApiOnCommandUpdated;
        }

        public void Dispose()
        {
            // Every subscription made in the constructor is removed one for one, including the two
            // that share a handler. Without this the client would keep calling into this wrapper
            // and keep it alive.
            Listeners.Clear();
            _api.OnAccountSummaryChanged -= processAccountBalanceChanged;
            _api.OnBalanceChanged -= processAccountBalanceChanged;
            _api.OnCurrencyPriceChanged -= processCurrencyPriceChanged;
            _api.OnDetailedPositionChanged -= processPositionChanged;
            _api.OnAvgPositionChanged -= processPositionChanged;
            _api.OnOrderConfirmed -= processApiOnOrderConfirmed;
            _api.OnOrderFilled -= processApiOnOrderFilled;
            _api.OnOrderStateChanged -= processApiOnOrderStateChanged;
            _api.OnCommandUpdated -= processApiOnCommandUpdated;
        }

        public override void CancelOrder(string anOrderId)
        {
            int orderId;
            // IDs that aren't plain integers are ignored without error, as are IDs not found among
            // the client's orders.
            if (!int.TryParse(anOrderId, out orderId))
            {
                return;
            }
            var order = _api.Orders.FirstOrDefault(item => item.ID == orderId);
            if (order != null)
            {
                _api.CancelOrder(order);
            }
        }

        public override void ConvertToMarket(string anOrderId)
        {
            int orderId;
            if (!int.TryParse(anOrderId, out orderId))
            {
                return;
            }
            var order = _api.Orders.FirstOrDefault(item => item.ID == orderId);
            if (order == null)
            {
                return;
            }
            // The unfilled remainder moves to a fresh draft: for an order of 10 with 4 filled, the
            // draft gets 6. Only side, account, contract and quantity are copied; no price is set
            // on the draft.
            var newOrder = _api.CreateDraft();
            newOrder.Side = order.Side;
            newOrder.Account = order.Account;
            newOrder.Contract = order.Contract;
            newOrder.Quantity = order.Quantity - order.Fills.TotalQuantity;
            _api.CancelOrder(order);
            _api.SendOrder(newOrder);
        }

        /// <summary>
        /// Brings listeners up to date by replaying current state through the live-event handlers.
        /// The order is rates, then balances, then average positions, then each of this account's
        /// orders followed by its fills. The handlers send to every registered listener.
        /// </summary>
        protected override void ReportInitialData(IAccountListener aListener)
        {
            foreach (var currency in _api.Currencies)
            {
                // No price object is at hand here. The handler ignores its price argument and
                // reads the currency's current price instead.
                processCurrencyPriceChanged(currency, null);
            }
            foreach (var balance in _wrappedAccount.Balances)
            {
                processAccountBalanceChanged(_wrappedAccount, balance.Currency);
            }
            foreach (var position in _wrappedAccount.AvgPositions)
            {
                processPositionChanged(_wrappedAccount, position);
            }
            // Each order is replayed as a confirmation and each recorded fill as a fill event, so
            // a listener sees an order before its fills.
            foreach (var order in _api.Orders.Values.Where(order => order.Account == _wrappedAccount))
            {
                processApiOnOrderConfirmed(order);
                foreach (var fill in order.Fills)
                {
                    processApiOnOrderFilled(order, fill);
                }
            }
        }

        /// <summary>
        /// Re-sends the stored summary for the currency. Because the summary reads its balance
        /// live, sending the same object again is enough to deliver the new figures.
        /// </summary>
        private void processAccountBalanceChanged(TORLAFEN.API.Account anAccount, Currency aCurrency)
        {
            if (anAccount != _wrappedAccount)
            {
                return;
            }
            AccountSummary balance;
            if (!_balances.TryGetValue(aCurrency, out balance))
            {
                // A currency first seen through an event is wrapped and cached here, so later
                // events for it reuse the same summary.
                balance = new AccountSummary(anAccount.Balances.SingleOrDefault(item => item.Currency == aCurrency));
                _balances.Add(aCurrency, balance);
            }

            foreach (var listener in Listeners)
            {
                listener.OnAccountSummaryChanged(balance);
            }
        }

        /// <summary>
        /// Not filtered by account: any currency price change produces a rate against this
        /// account's base currency for every listener. For example, a currency price of 1.25 with a
        /// base price of 1.00 gives a rate of 1.25. aPrice is unused, which lets ReportInitialData
        /// pass null.
        /// </summary>
        private void processCurrencyPriceChanged(Currency aCurrency, Price aPrice)
        {
            var baseCurency = _wrappedAccount.BaseCurrency;
            foreach (var listener in Listeners)
            {
                listener.OnCurrencyRateChanged(new CurrencyRate(baseCurency.Name, aCurrency.Name, aCurrency.CurrentPrice / baseCurency.CurrentPrice));
            }
        }

        /// <summary>
        /// Both detailed and average position events end here. Each listener gets a new wrapper
        /// around the same TORLAFEN position.
        /// </summary>
        private void processPositionChanged(TORLAFEN.API.Account anAccount, TORLAFEN.API.Position aPosition)
        {
            if (anAccount != _wrappedAccount)
            {
                return;
            }
            foreach (var listener in Listeners)
            {
                listener.OnPositionChanged(new Position(aPosition));
            }
        }

        /// <summary>
        /// The optional old ID lets ReportInitialData call this with just the order; the handler
        /// never reads it.
        /// </summary>
        private void processApiOnOrderConfirmed(TORLAFEN.API.Order anOrder, int oldOrderId = 0)
        {
            if (anOrder.Account != _wrappedAccount)
            {
                return;
            }
            foreach (var listener in Listeners)
            {
                listener.OnOrderChanged(new Order(anOrder));
            }
        }

        private void processApiOnOrderFilled(TORLAFEN.API.Order anOrder, TORLAFEN.API.Fill aFill)
        {
            if (anOrder.Account != _wrappedAccount)
            {
                return;
            }
            foreach (var listener in Listeners)
            {
                // Each listener gets fresh wrappers for both the order and the fill.
                listener.OnOrderFilled(new Order(anOrder), new Fill(aFill));
            }
        }

        /// <summary>
        /// State changes are reported the same way as a confirmation, as a changed order; the old
        /// state is dropped.
        /// </summary>
        private void processApiOnOrderStateChanged(TORLAFEN.API.Order anOrder, OrderState oldOrderState)
        {
            if (anOrder.Account != _wrappedAccount)
            {
                return;
            }
            foreach (var listener in Listeners)
            {
                listener.OnOrderChanged(new Order(anOrder));
            }
        }

        /// <summary>
        /// Command updates are also reported only as a changed order; the command itself is not
        /// passed on.
        /// </summary>
        private void processApiOnCommandUpdated(TORLAFEN.API.Order anOrder, Command aCommand)
        {
            if (anOrder.Account != _wrappedAccount)
            {
                return;
            }
            foreach (var listener in Listeners)
            {
                listener.OnOrderChanged(new Order(anOrder));
            }
        }

        /// <summary>
        /// The figures are read live from the wrapped Balance, so the values change as TORLAFEN updates
        /// that balance.
        /// </summary>
        private class AccountSummary : IAccountSummary
        {
            private readonly Balance _balance;

            public AccountSummary(Balance aBalance)
            {
                _balance = aBalance;
            }

            public string Currency
            {
                get { return _balance.Currency.Name; }
            }

            public double PreviousDayBalance
            {
                // Derived as cash minus realized P&L: cash of 10,500 with 500 realized gives
                // 10,000.
                get { return _balance.Cash - _balance.RealizedPnL; }
            }

            public double RealizedProfitLoss
            {
                get { return _balance.RealizedPnL; }
            }

            public double UnrealizedProfitLoss
            {
                get { return _balance.OpenPnL; }
            }

            /// <summary>
            /// TORLAFEN gives no value here, so the field always reports 0.
            /// </summary>
            public double CollateralOnDeposit
            {
                get { return 0d; }
            }

            public double CashExcess
            {
                // Also fixed at 0, like CollateralOnDeposit.
                get { return 0d; }
            }
        }

        /// <summary>
        /// Live view of one TORLAFEN position; each property reads the position at the time it is
        /// accessed.
        /// </summary>
        private sealed class Position : IPosition
        {
            private readonly TORLAFEN.API.Position _position;

            public Position(TORLAFEN.API.Position aPosition)
            {
                _position = aPosition;
            }

            public int Size
            {
                get { return _position.Net.Volume; }
            }

            public int Id
            {
                get { return _position.Contract.ID; }
            }

            public string Symbol
            {
                get { return _position.Contract.PositionSymbol; }
            }

            public long Date
            {
                // Converted to a Unix timestamp by the base class helper.
                get { return AccountBase.ToUnixTimeStamp(_position.Date); }
            }

            public double Price
            {
                get { return _position.MarketPrice; }
            }

            public string Currency
            {
                get { return _position.Contract.Currency.Name; }
            }

            public string Description
            {
                get { return _position.Contract.Name; }
            }

            public double UnrealizedProfitLoss
            {
                // Rounded to two decimals with banker's rounding, so 2.125 becomes 2.12.
                get { return Math.Round(_position.CurrencyHypoPnL, 2, MidpointRounding.ToEven); }
            }
        }

        /// <summary>
        /// Maps a TORLAFEN order onto the charting order fields. The type and prices are fixed when
        /// the wrapper is built; the other properties read the order live.
        /// </summary>
        private sealed class Order : IOrder
        {
            private readonly TORLAFEN.API.Order _order;

            public Order(TORLAFEN.API.Order anOrder)
            {
                _order = anOrder;
                // NaN marks a price that doesn't apply to the order type; a market order has
                // neither a limit nor a stop price.
                LimitPrice = double.NaN;
                StopPrice = double.NaN;
                switch (_order.Type)
                {
                    case TORLAFEN.Data.OrderType.Market:
                        OrderType = "MKT";
                        break;
                    case TORLAFEN.Data.OrderType.Limit:
                        OrderType = "LMT";
                        LimitPrice = _order.Price;
                        break;
                    case TORLAFEN.Data.OrderType.Stop:
                        OrderType = "STP";
                        StopPrice = _order.Price;
                        break;
                    // For stop-limit orders, Price holds the stop and Price2 holds the limit.
                    case TORLAFEN.Data.OrderType.StopLimit:
                        OrderType = "STP_LMT";
                        LimitPrice = _order.Price2;
                        StopPrice = _order.Price;
                        break;
                    // Any other type is reported as a market order with both prices left as NaN.
                    default:
                        OrderType = "MKT";
                        break;
                }
            }

            public string Id
            {
                get { return _order.ID.ToString(CultureInfo.InvariantCulture); }
            }

            public string Contract 
            {
                get { return _order.Contract.Symbol; }
            }

            public bool IsWorking
            {
                get { return _order.CurrentState == OrderState.Working; }
            }

            public bool IsCancelled
            {
                get { return _order.CurrentState == OrderState.Cancelled; }
            }

            public bool IsFilled 
            {
                get { return _order.IsFilled; }
            }

            public bool IsBuySide
            {
                get { return _order.IsBuySide; }
            }

            public double LimitPrice { get; private set; }

            public double StopPrice { get; private set; }

            public int TotalQuantity
            {
                get { return _order.Quantity; }
            }

            public int RemainingQuantity
            {
                // Order quantity minus filled quantity: 10 ordered with 4 filled gives 6.
                get { return _order.Quantity - _order.Fills.TotalQuantity; }
            }

            public string OrderType { get; private set; }

            public string Duration 
            {
                get { return getDuration(_order.Flags); }
            }

            public string Status
            {
                get { return getOrderState(_order.CurrentState); }
            }

            public long CreationTime
            {
                get { return AccountBase.ToUnixTimeStamp(_order.Timestamp); }
            }

            public long LastUpdateTime
            {
                // Uses the latest state's time, or the creation time when the order has no states
                // yet.
                get { return AccountBase.ToUnixTimeStamp(_order.States.Count == 0 ? _order.Timestamp : _order.States.Current.Timestamp); }
            }

            private static string getDuration(OrderFlags anOrderFlags)
            {
                // No flags at all is reported as DAY. Other flag values use
                // their upper-case enum name.
                if (anOrderFlags == OrderFlags.None)
                {
                    return "DAY";
                }
                return anOrderFlags.ToString().ToUpper(CultureInfo.InvariantCulture);
            }
            /// <summary>
            /// Working, Cancelled and Rejected pass through as upper-case names. Sent maps to
            /// SUBMITTED, Completed to FILLED, and every other state to INACTIVE.
            /// </summary>
            private static string getOrderState(OrderState anOrderState)
            {
                switch (anOrderState)
                {
                    case OrderState.Working:
                    case OrderState.Cancelled:
                    case OrderState.Rejected:
                        return anOrderState.ToString().ToUpper(CultureInfo.InvariantCulture);
                    case OrderState.Sent:
                        return "SUBMITTED";
                    case OrderState.Completed:
                        return "FILLED";
                    default:
                        return "INACTIVE";
                }
            }
        }

        /// <summary>
        /// Live view of one TORLAFEN fill. OrderId is taken from the fill's own link to its order.
        /// </summary>
        private sealed class Fill : IFill
        {
            private readonly TORLAFEN.API.Fill _fill;

            public Fill(TORLAFEN.API.Fill aFill)
            {
                _fill = aFill;
            }

            public string Id 
            {
                get { return _fill.ID.ToString(CultureInfo.InvariantCulture); }
            } 

            public string OrderId 
            {
                get { return _fill.Order.ID.ToString(CultureInfo.InvariantCulture); }
            }

            public int Quantity 
            {
                get { return _fill.Quantity; }
            }

            public double AveragePrice 
            {
                get { return _fill.Price; }
            }

            public long Timestamp
            {
                get { return AccountBase.ToUnixTimeStamp(_fill.Timestamp); }
            }
        }
    }
}
