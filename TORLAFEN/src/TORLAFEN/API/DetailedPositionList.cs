/*
 * Builds and holds the detailed positions of one account, one PositionList per position contract.
 * Every public and internal entry point first maps the given contract to its PositionContract, so
 * contracts that share a position contract share one list, one open position and one pairing.
 * Fills come in through AddPrevPosition or AddFills, and each is handed to a PairingMethod that is
 * cached per position contract in _pairings. ClearContract removes a contract from the list, from
 * OpenPositions and from the pairing cache together, so a later fill starts with a new pairing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TORLAFEN.API.Bases;
using TORLAFEN.API.FuturesPairer;
using TORLAFEN.Data;
using TORLAFEN.Data.Pairer;
using Transaction = TORLAFEN.Data.Pairer.Transaction;

namespace TORLAFEN.API {
    public class DetailedPositionList : KeyedList<Contract, PositionList> {
        private readonly Account _account;
        /// <summary>
        /// One pairing per position contract; GetPairing fills it on first use and AddPrevPosition
        /// and ClearContract remove entries.
        /// </summary>
        private readonly Dictionary<Contract, PairingMethod> _pairings = new Dictionary<Contract, PairingMethod>();

        internal readonly PositionIDList OpenPositions = new PositionIDList();

        public DetailedPositionList() { }

        internal DetailedPositionList(Account account) {
            _account = account;
        }

        internal Account Account { get { return _account; } }

        #region Contract

        private PositionList this[Contract contract] {
            get { return base[contract.PositionContract]; }
        }

        public void Add(Contract contract, PositionList poslist) {
            base.Add(contract.PositionContract, poslist);
        }
        /// <summary>
        /// Get open position for contract.
        /// </summary>
        /// <param name="contract">The contract.</param>
        /// <returns>Open position or null if there is no.</returns>
        public Position GetOpenPosition(Contract contract) {
            // A position whose net volume is 0 counts as closed, so it also gives null.
            if (OpenPositions.ContainsKey(contract.PositionContract)) {
                var position = OpenPositions[contract.PositionContract];
                if (position.Net.Volume != 0)
                    return position;
            }
            return null;
        }

        #endregion

        internal PositionList AddPrevPosition(Contract contract, TORLAFEN.Data.Position prev) {
            var vol = new VolPrice();
            vol.Set(prev);
            return AddPrevPosition(contract, vol, prev.OpenTrades);
        }

        internal PositionList AddPrevPosition(Contract contract, VolPrice prev, List<Transaction> openTrades) {
            // Dropping the cached pairing means the GetPairing calls below always build a fresh
            // BasicPairing, so the previous position restarts pairing for this contract.
            _pairings.Remove(contract.PositionContract);
            if (openTrades != null) {
                var sum = Tools.Sum(openTrades, x => x.Quantity);
                // The open trades are used only if their quantities add up to the previous volume,
                // e.g. trades of 3 and 2 against a volume of 5; otherwise a warning is logged and
                // the whole previous position goes in as one fill.
                if (sum == prev.Volume) {
                    // open position match by transactions
                    var pairer = GetPairing(contract, PairingPreference.UBIX);
                    return pairer.AddFills(Tools.Convert(openTrades, openTrade => new PositionFill(openTrade)));
                }
                Log.WriteLine(Severity.Wrn, "Sum of open trades does not match to prev pos: {0} {1} {2}@{3} vs {4}", Account, contract, prev.Volume, prev.Price, sum);
            }

            return GetPairing(contract, PairingPreference.Basic).
                AddFills(Tools.Single(new PositionFill(prev)));
        }

        internal PositionList AddFills(Contract contract, IEnumerable<Fill> fills) {
            // Sorting fills incase source is modified. Fills pairing order must be preserved
            var fills_list = Tools.ToList(fills);
            // Sorting by ID gives the same pairing order whatever order the source gave, e.g. IDs
            // 7, 3, 5 are paired as 3, 5, 7.
            fills_list.Sort((x, y) => x.ID.CompareTo(y.ID));

            return GetPairing(contract, PairingPreference.Default).
                AddFills(Tools.Convert(fills_list, fill => new PositionFill(fill)));
        }

        #region Pairing

        private enum PairingPreference {
            Default,
            UBIX,
            Basic,
        }

        private PairingMethod GetPairing(Contract contract, PairingPreference preference) {
            contract = contract.PositionContract;
            PairingMethod method;
            // Whatever preference is passed, a missing entry is filled with a BasicPairing, which
            // is then reused for later fills of that position contract.
            if (!_pairings.TryGetValue(contract, out method)) {
                preference = PairingPreference.Basic; // must be basic due to old prev position volume
                method = new BasicPairing(this, contract);
                _pairings[contract] = method;
            }
            return method;
        }

        #endregion

        internal void ClearContract(Contract contract) {
            contract = contract.PositionContract;
            Remove(contract);
            OpenPositions.Remove(contract);
            _pairings.Remove(contract);
        }
    }
}
