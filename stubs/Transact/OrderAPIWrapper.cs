// A stand-in for the Transact order API (OrderAPIWrapper), written for this project: accounts, logon, orders (place,
// modify, cancel, cancel all) matched by the shared simulated market, working orders, fills, positions and P&L.
using System;
using System.Collections.Generic;
using TAWireTypesCPPWrapper;
using Transact;
using Transact.CommonEnums;

namespace TAOrderAPIWrapper
{
    public delegate void OrderNotificationHandler(OrderAPIWrapper sender, int accountId, WireOrderWrapper order,
        enumErrors errorCode, enumsOrderEvent orderEvent, WireAccountContractWrapper accountContract);

    public sealed class OrderAPIWrapper : IDisposable
    {
        private readonly string _userName;
        private WireAccountWrapper _account;

        /// <summary>Raised for every order event of the server, on the thread that caused it.</summary>
        public event OrderNotificationHandler OnOrderNotification;

        public OrderAPIWrapper(string serverIp, string vendorId, string userName, string password, enumAPIMode mode)
        {
            _userName = userName;
        }

        public List<WireAccountWrapper> GetAccountList(out enumErrors error)
        {
            return TransactServer.GetAccountList(_userName, out error);
        }

        public enumErrors Logon(int accountId)
        {
            if (_account != null)
                return enumErrors.okay;
            _account = TransactServer.Account(accountId);
            if (_account == null)
                return enumErrors.errUnknownAccount;
            TransactServer.Notification += notify;
            return enumErrors.okay;
        }

        public void Logoff()
        {
            TransactServer.Notification -= notify;
            _account = null;
        }

        public void Dispose()
        {
            Logoff();
        }

        public enumErrors PlaceOrder(WireOrderWrapper order)
        {
            return _account == null ? enumErrors.errNotLoggedOn : TransactServer.Place(_account, order);
        }

        /// <summary>Moves a limit order's price or a stop order's stop.</summary>
        public enumErrors ModifyOrder(int orderId, int price)
        {
            WireOrderWrapper order = GetWorkingOrder(orderId);
            if (order == null)
                return _account == null ? enumErrors.errNotLoggedOn : enumErrors.errUnknownOrder;
            bool stop = order.orderType == enumOrderTypes.otStop;
            return ModifyOrder(orderId, stop ? order.price : price, stop ? price : order.stopPrice, order.quantity);
        }

        public enumErrors ModifyOrder(int orderId, int price, int stopPrice, int quantity)
        {
            return _account == null ? enumErrors.errNotLoggedOn : TransactServer.Modify(_account.accountID, orderId, price, stopPrice, quantity);
        }

        public enumErrors CancelOrder(int orderId)
        {
            return _account == null ? enumErrors.errNotLoggedOn : TransactServer.Cancel(_account.accountID, orderId);
        }

        /// <summary>Cancels the account's working orders in the named contract.</summary>
        public enumErrors CancelAll(string contractName)
        {
            return _account == null ? enumErrors.errNotLoggedOn : TransactServer.CancelAll(_account.accountID, TransactServer.Contract(contractName));
        }

        /// <summary>The working order with this id, or null.</summary>
        public WireOrderWrapper GetWorkingOrder(int orderId)
        {
            return _account == null ? null : TransactServer.GetWorkingOrder(_account.accountID, orderId);
        }

        public List<WireOrderWrapper> GetWorkingOrders()
        {
            return _account == null ? new List<WireOrderWrapper>() : TransactServer.GetWorkingOrders(_account.accountID);
        }

        /// <summary>One record per fill, with that fill's quantity and price.</summary>
        public List<WireOrderWrapper> GetFills()
        {
            return _account == null ? new List<WireOrderWrapper>() : TransactServer.GetFills(_account.accountID);
        }

        public WireAccountContractWrapper GetAccountContract(int contractId)
        {
            return _account == null ? null : TransactServer.AccountContract(_account, TransactServer.Contract(contractId));
        }

        /// <summary>Sets pnl to the contract's realized and open P&amp;L in the account currency.</summary>
        public enumErrors RequestContractPnl(int contractId, ref double pnl)
        {
            WireContractWrapper contract = TransactServer.Contract(contractId);
            if (_account == null || contract == null)
                return _account == null ? enumErrors.errNotLoggedOn : enumErrors.errUnknownContract;
            pnl = TransactServer.Pnl(_account, contract);
            return enumErrors.okay;
        }

        private void notify(int accountId, WireOrderWrapper order, enumErrors error, enumsOrderEvent orderEvent, WireAccountContractWrapper accountContract)
        {
            OnOrderNotification?.Invoke(this, accountId, order, error, orderEvent, accountContract);
        }
    }
}
