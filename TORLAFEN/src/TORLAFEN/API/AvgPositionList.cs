/*
 * Keeps one account's positions, each stored under its contract's position contract. Positions
 * receive fills, previous-position snapshots and net positions. Every entry point first maps the
 * contract to its position contract and then goes through one lookup helper, so data for contracts
 * that share a position contract lands in the same position.
 */
namespace TORLAFEN.API {
    using TORLAFEN.API.Bases;
    using TORLAFEN.Data;
    using System.Collections.Generic;

    public class AvgPositionList : PositionIDList {
        internal readonly Account Account;

        public AvgPositionList() {
        }

        internal AvgPositionList(Account account) {
            this.Account = account;
        }

        /// <summary>
        /// Returns the stored position. When none exists and createnew is true, it builds one for
        /// this account and adds it; otherwise the result can be null.
        /// </summary>
        private Position _GetPosition(Contract contract, bool createnew) {
            contract = contract.PositionContract;
            Position position = base[contract];
            if ((position == null) && createnew) {
                position = new Position(this.Account, contract, false);
                base.Add(position);
            }
            return position;
        }

        internal Position AddFills(Contract contract, IEnumerable<Fill> fills, bool recalculateAveragePosition) {
            contract = contract.PositionContract;
            Position position = this._GetPosition(contract, true);
            using (IEnumerator<Fill> enumerator = fills.GetEnumerator()) {
                while (enumerator.MoveNext()) {
                    Fill current = enumerator.Current;
                    // Only fills the position reports as after its cut-off are added.
                    // AddPrevPosition sets that cut-off from the snapshot timestamp.
                    if (position.IsAfterCutOff(current)) {
                        PositionFill fill = new PositionFill(current);
                        position.AddFill(fill, recalculateAveragePosition);
                    }
                }
            }
            return position;
        }

        internal Position AddPrevPosition(Contract contract, TORLAFEN.Data.Position prev) {
            contract = contract.PositionContract;
            // A flat snapshot, where long plus short is zero, creates no position. In that case
            // the result is null unless a position already exists.
            Position position = this._GetPosition(contract, (prev.LongPosition + prev.ShortPosition) != 0L);
            if (position != null) {
                position.OpenTrades = prev.OpenTrades;
                position.Prev.Set(prev);
                position.CutOff = prev.Timestamp;
                position.PreCalculateAverage(true);
            }
            return position;
        }

        internal Position SetNetPosition(Contract contract, TORLAFEN.Data.Position position) {
            contract = contract.PositionContract;
            Position position2 = this._GetPosition(contract, (position.LongPosition + position.ShortPosition) != 0);
            if (position2 != null) {
                position2.SetNetPosition(position);
                // Marks the account so its P&L is recalculated on the next refresh.
                this.Account.NeedToRecalcPL = true;
            }
            return position2;
        }
    }
}
