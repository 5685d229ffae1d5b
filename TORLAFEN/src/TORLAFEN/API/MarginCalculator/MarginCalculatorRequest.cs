/*
 * Collects hypothetical positions and orders for one account and turns them into a
 * margin-calculator protocol request. Each instance takes the next value of a static counter as
 * its RequestID. ToProtocol first runs Check, which throws on a missing account, bad positions or
 * orders, or too many entries. It then drops empty positions, merges orders per contract ID into
 * buy and sell totals, and returns null when nothing is left to send.
 */
using System;
using System.Collections.Generic;
using TORLAFEN.Data;

namespace TORLAFEN.API.MarginCalculator {
    public class MarginCalculatorRequest : MarshalByRefObject {
        public MarginCalculatorRequest(Account account)
            : this() {
            Account = account;
        }

        public MarginCalculatorRequest() {
            Positions = new HypoPositionList();
            Orders = new HypoOrderList();
            // The static counter is shared by all instances, so the first request gets ID 1, the
            // next 2, and so on.
            RequestID = _requestCounter = _requestCounter + 1;
        }

        #region Properties

        public int RequestID {
            get { return _requestId; }
            private set { _requestId = value; }
        }

        public Account Account {
            get { return _account; }
            set { _account = value; }
        }

        public HypoPositionList Positions {
            get { return _hypoPositions; }
            private set { _hypoPositions = value; }
        }

        public HypoOrderList Orders {
            get { return _hypoOrders; }
            private set { _hypoOrders = value; }
        }

        public static int MaxPositions {
            // Limits are 1000 for an admin client and otherwise 256 positions or 128 orders.
            get { return TORLAFENClient.Global != null && TORLAFENClient.Global.Administrator.IsAdmin ? 1000 : 256; }
        }

        public static int MaxOrders {
            get { return TORLAFENClient.Global != null && TORLAFENClient.Global.Administrator.IsAdmin ? 1000 : 128; }
        }

        #endregion

        public void Check() {
            if (Account == null) {
                throw new ArgumentNullException("Account");
            }
            // A position is rejected when it has no contract or a compound contract.
            if (Tools.Contains(Positions,
                p => p.Contract == null || p.Contract.IsCompound)) {
                throw new ArgumentNullException("HypoPosition.Contract");
            }
            // The range must be ordered: Min 2 with Max 5 passes, Min 5 with Max 2 throws.
            if (Tools.Contains(Positions,
                p => p.MinHypoNet > p.MaxHypoNet)) {
                throw new ArgumentNullException("HypoPosition.MinHypoNet");
            }
            if (Tools.Contains(Orders,
                o => o.Contract == null)) {
                throw new ArgumentNullException("HypoOrder.Contract");
            }
            if (Tools.Contains(Orders,
                o => o.Side == OrderSide.None)) {
                throw new ArgumentNullException("HypoOrder.Side");
            }
            if (Tools.Contains(Orders,
                o => o.Qty < 0)) {
                throw new ArgumentNullException("HypoOrder.Qty");
            }
            // The limit itself is allowed: with a limit of 256, exactly 256 positions pass.
            if (Positions.Count > MaxPositions) {
                throw new ArgumentOutOfRangeException("Positions.Count should be less than " + MaxPositions);
            }
            if (Orders.Count > MaxOrders) {
                throw new ArgumentOutOfRangeException("Orders.Count should be less than " + MaxOrders);
            }
        }

        internal TORLAFEN.Data.MarginCalculator ToProtocol() {
            // Validation runs before anything is built, so an invalid request throws here and
            // never reaches the protocol layer.
            Check();
            var request = new TORLAFEN.Data.MarginCalculator();
            request.AccountID = Account.ID;
            request.RequestID = RequestID;
            request.Positions = new List<TORLAFEN.Data.HypoPosition>();
            request.Orders = new List<TORLAFEN.Data.HypoOrder>();
            var positions = new Dictionary<int, TORLAFEN.Data.HypoPosition>();

            foreach (var pos in Positions) {
                // Positions with both bounds 0 are left out, and positions with the same contract
                // ID collapse into one entry, the last one read.
                if (pos.MinHypoNet != 0 || pos.MaxHypoNet != 0)
                    positions[pos.Contract.ID] = new TORLAFEN.Data.HypoPosition { ContractID = pos.Contract.ID, MinValue = pos.MinHypoNet, MaxValue = pos.MaxHypoNet };
            }
            {
                var orders = new List<HypoOrder>(Orders);

                // Orders are merged per contract ID: buy 5, sell 3 and buy 2 on one contract
                // become BuyQty 7 and SellQty 3. Any side that is not a buy side counts as a sell.
                foreach (var grouping in Tools.GroupBy(orders, x => x.Contract.ID)) {
                    var order = new TORLAFEN.Data.HypoOrder() {
                        ContractID = grouping.Left,
                        BuyQty = Tools.Sum(grouping.Right, x => Tools.IsBuySide(x.Side) ? Math.Abs(x.Qty) : 0),
                        SellQty = Tools.Sum(grouping.Right, x => !Tools.IsBuySide(x.Side) ? Math.Abs(x.Qty) : 0),
                    };
                    if (order.BuyQty > 0 || order.SellQty > 0)
                        request.Orders.Add(order);
                }

                request.Positions = new List<TORLAFEN.Data.HypoPosition>(positions.Values);
                // Null means there is nothing to send: no non-empty position and no order with a
                // quantity.
                return request.Positions.Count != 0 || request.Orders.Count != 0 ? request : null;
            }
        }

        #region Privates

        private static int _requestCounter;
        private int _requestId;
        private Account _account;
        private HypoPositionList _hypoPositions;
        private HypoOrderList _hypoOrders;

        #endregion
    }
}
