// A stand-in for the Transact server behind the API wrappers, written for this project: accounts, contracts and orders
// of the shared simulated market (stubs/SimMarket). Orders are matched by the market; each change is reported to the
// logged-on order APIs as order events, with the account contract's position.
using System;
using System.Collections.Generic;
using System.Linq;
using SimMarket;
using TAWireTypesCPPWrapper;
using Transact.CommonEnums;

namespace Transact
{
    internal static class TransactServer
    {
        private sealed class Entry
        {
            public long SimId;
            public string Account;
            public WireContractWrapper Contract;
            public WireOrderWrapper Wire;
            public int Fills;
            public bool Reported, Triggered, Done;
        }

        internal static readonly object Sync = new object();
        internal static readonly Market Market = Market.Open();
        private static readonly List<WireContractWrapper> Contracts = Market.Instruments.Select((i, n) => new WireContractWrapper(n + 1, i)).ToList();
        private static readonly List<WireAccountWrapper> Accounts = Market.Accounts.Select((a, n) => new WireAccountWrapper { accountID = n + 1, Name = a }).ToList();
        private static readonly string[] Durations = { "DAY", "GTC", "IOC" };
        private static readonly List<Entry> Orders = new List<Entry>();
        private static int _lastOrderId, _feeds;
        private static bool _inCall;

        /// <summary>accountId, order, error, event, account contract.</summary>
        internal static event Action<int, WireOrderWrapper, enumErrors, enumsOrderEvent, WireAccountContractWrapper> Notification;

        static TransactServer()
        {
            // Fills and stop triggers from the feed; changes made by a call here are reported when the call ends.
            Market.OrderChanged += _ => { lock (Sync) if (!_inCall) Report(); };
            Market.Filled += _ => { lock (Sync) if (!_inCall) Report(); };
        }

        internal static List<WireAccountWrapper> GetAccountList(string userName, out enumErrors error)
        {
            error = string.IsNullOrEmpty(userName) ? enumErrors.errInvalidLogin : enumErrors.okay;
            return error == enumErrors.okay ? Accounts.ToList() : new List<WireAccountWrapper>();
        }

        internal static WireAccountWrapper Account(int id)
        {
            return Accounts.FirstOrDefault(a => a.accountID == id);
        }

        internal static WireContractWrapper Contract(int id)
        {
            return Contracts.FirstOrDefault(c => c.contractID == id);
        }

        internal static WireContractWrapper Contract(string name)
        {
            Instrument i = Market.Find(name ?? string.Empty);
            return Contracts.FirstOrDefault(c => c.Instrument == i);
        }

        internal static WireContractWrapper Contract(Instrument i)
        {
            return Contracts.First(c => c.Instrument == i);
        }

        /// <summary>The feed plays while at least one price API is logged on.</summary>
        internal static void StartFeed()
        {
            lock (Sync)
                if (_feeds++ == 0)
                    Market.Start(100);
        }

        internal static void StopFeed()
        {
            lock (Sync)
                if (--_feeds == 0)
                    Market.Stop();
        }

        internal static enumErrors Place(WireAccountWrapper account, WireOrderWrapper order)
        {
            WireContractWrapper contract = Contract(order.contractID);
            if (contract == null)
                return enumErrors.errUnknownContract;
            lock (Sync)
            {
                WireOrderWrapper wire = order.Copy();
                wire.accountID = account.accountID;
                wire.orderID = wire.originalOrderID = ++_lastOrderId;
                wire.originalQuantity = wire.remainingQuantity = order.quantity;
                wire.filledQuantity = 0;
                Call(() => Orders.Add(new Entry
                {
                    SimId = Market.Submit(account.Name, contract.Instrument, order.isBuy, (OrderKind)order.orderType, order.quantity,
                        LimitOf(contract, order.orderType, order.price), StopOf(contract, order.orderType, order.stopPrice),
                        Durations[(int)order.orderRestriction]).Id,
                    Account = account.Name, Contract = contract, Wire = wire
                }));
            }
            return enumErrors.okay;
        }

        /// <summary>A modified order gets a new order id; its first event names the replaced id as originalOrderID.</summary>
        internal static enumErrors Modify(int accountId, int orderId, int price, int stopPrice, int quantity)
        {
            lock (Sync)
            {
                Entry e = Find(accountId, orderId);
                if (e == null)
                    return enumErrors.errUnknownOrder;
                WireOrderWrapper w = e.Wire;
                bool done = false;
                Call(() =>
                {
                    if (!(done = Market.Modify(e.SimId, quantity, LimitOf(e.Contract, w.orderType, price), StopOf(e.Contract, w.orderType, stopPrice))))
                        return;
                    w.originalOrderID = w.orderID;
                    w.orderID = ++_lastOrderId;
                    w.price = price;
                    w.stopPrice = stopPrice;
                    w.quantity = quantity;
                    w.remainingQuantity = quantity - w.filledQuantity;
                    Notify(e, enumsOrderEvent.oeOrderWorking, null);
                });
                return done ? enumErrors.okay : enumErrors.errOrderNotWorking;
            }
        }

        internal static enumErrors Cancel(int accountId, int orderId)
        {
            lock (Sync)
            {
                Entry e = Find(accountId, orderId);
                bool done = false;
                Call(() => done = e != null && Market.Cancel(e.SimId));
                return e == null ? enumErrors.errUnknownOrder : done ? enumErrors.okay : enumErrors.errOrderNotWorking;
            }
        }

        internal static enumErrors CancelAll(int accountId, WireContractWrapper contract)
        {
            if (contract == null)
                return enumErrors.errUnknownContract;
            lock (Sync)
                Call(() => Market.CancelAll(Account(accountId).Name, contract.Instrument));
            return enumErrors.okay;
        }

        internal static WireOrderWrapper GetWorkingOrder(int accountId, int orderId)
        {
            lock (Sync)
                return Find(accountId, orderId)?.Wire.Copy();
        }

        internal static List<WireOrderWrapper> GetWorkingOrders(int accountId)
        {
            lock (Sync)
                return Orders.Where(e => !e.Done && e.Reported && e.Wire.accountID == accountId).Select(e => e.Wire.Copy()).ToList();
        }

        internal static List<WireOrderWrapper> GetFills(int accountId)
        {
            lock (Sync)
                return (from e in Orders where e.Wire.accountID == accountId
                        from f in Market.Fills(e.Account) where f.Order.Id == e.SimId
                        select FillRecord(e, f)).ToList();
        }

        internal static WireAccountContractWrapper AccountContract(WireAccountWrapper account, WireContractWrapper contract)
        {
            return contract == null ? null : new WireAccountContractWrapper
            {
                Contract = contract, position = Market.GetPosition(account.Name, contract.Instrument).Net
            };
        }

        /// <summary>Realized P&amp;L plus the open position marked at the last trade.</summary>
        internal static double Pnl(WireAccountWrapper account, WireContractWrapper contract)
        {
            Position p = Market.GetPosition(account.Name, contract.Instrument);
            Tick last = Market.LastTrade(contract.Instrument);
            return p.RealizedPnL + p.OpenPnL(last == null ? double.NaN : last.Price);
        }

        private static double LimitOf(WireContractWrapper c, enumOrderTypes type, int ticks)
        {
            return type == enumOrderTypes.otLimit || type == enumOrderTypes.otStopLimit ? c.TicksToDecimal(ticks) : double.NaN;
        }

        private static double StopOf(WireContractWrapper c, enumOrderTypes type, int ticks)
        {
            return type == enumOrderTypes.otStop || type == enumOrderTypes.otStopLimit ? c.TicksToDecimal(ticks) : double.NaN;
        }

        private static Entry Find(int accountId, int orderId)
        {
            return Orders.FirstOrDefault(e => !e.Done && e.Wire.accountID == accountId && e.Wire.orderID == orderId);
        }

        /// <summary>Runs a market call with the market's own events held back, then reports what changed.</summary>
        private static void Call(Action action)
        {
            _inCall = true;
            try
            {
                action();
            }
            finally
            {
                _inCall = false;
            }
            Report();
        }

        /// <summary>Compares each open order with the market and raises the events of what changed since the last report.</summary>
        private static void Report()
        {
            foreach (Entry e in Orders.Where(x => !x.Done).ToList())
            {
                Order o = Market.GetOrder(e.SimId);
                if (!e.Reported)
                {
                    e.Reported = true;
                    if (o.Status == OrderStatus.Rejected)
                    {
                        e.Done = true;
                        e.Wire.orderStatus = enumOrderStatus.osRejected;
                        Notify(e, enumsOrderEvent.oeRejected, null, enumErrors.errRejected);
                        continue;
                    }
                    Notify(e, enumsOrderEvent.oeNewOrder, null);
                    Notify(e, enumsOrderEvent.oeOrderWorking, null);
                }
                if (o.Triggered && !e.Triggered)
                {
                    e.Triggered = true;
                    Notify(e, enumsOrderEvent.oeOrderWorking, null);
                }
                List<Fill> fills = Market.Fills(e.Account).Where(f => f.Order.Id == e.SimId).ToList();
                for (; e.Fills < fills.Count; e.Fills++)
                {
                    e.Wire.filledQuantity += fills[e.Fills].Quantity;
                    e.Wire.remainingQuantity = e.Wire.quantity - e.Wire.filledQuantity;
                    e.Wire.orderStatus = e.Wire.remainingQuantity == 0 ? enumOrderStatus.osFilled : enumOrderStatus.osPartFilled;
                    e.Done = e.Wire.remainingQuantity == 0;
                    Notify(e, enumsOrderEvent.oeFilled, fills[e.Fills]);
                }
                if (o.Status == OrderStatus.Cancelled)
                {
                    e.Done = true;
                    e.Wire.orderStatus = enumOrderStatus.osCancelled;
                    Notify(e, enumsOrderEvent.oeOrderCancelled, null);
                }
            }
        }

        private static void Notify(Entry e, enumsOrderEvent orderEvent, Fill fill, enumErrors error = enumErrors.okay)
        {
            WireOrderWrapper order = fill == null ? e.Wire.Copy() : FillRecord(e, fill);
            e.Wire.originalOrderID = 0;
            Notification?.Invoke(e.Wire.accountID, order, error, orderEvent,
                AccountContract(Accounts.First(a => a.accountID == e.Wire.accountID), e.Contract));
        }

        private static WireOrderWrapper FillRecord(Entry e, Fill f)
        {
            WireOrderWrapper w = e.Wire.Copy();
            w.filledQuantity = f.Quantity;
            w.filledPrice = e.Contract.ToTicks(f.Price);
            return w;
        }
    }
}
