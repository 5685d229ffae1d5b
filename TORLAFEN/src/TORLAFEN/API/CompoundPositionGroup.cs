/*
 * Wraps one multi-leg position group for an account, built from a Data.CompoundPositionGroup
 * snapshot and refreshed from later snapshots of the same group. The constructor copies the
 * identity, name, type and both timestamps, and builds the leg list from the snapshot's legs
 * against the given contracts. Update matches each incoming leg to an existing leg by contract ID.
 * If any leg's net volume reaches zero, the whole group is flagged as Broken.
 */
using System.ComponentModel;
using TORLAFEN.API.Bases;

namespace TORLAFEN.API {
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class CompoundPositionGroup : NamedObject {
        #region Constructors
        internal CompoundPositionGroup(Account account, ContractList contracts, Data.CompoundPositionGroup group)
            : base(group.ID, group.Name) {
            Account = account;
            Positions = new CompoundLegPositionList(this, contracts, group.Legs);
            Name = group.Name;
            Type = group.Type;
            Timestamp = group.Timestamp;
            CloseTimestamp = group.CloseTimestamp;
        }
        /// <summary>
        /// Only CloseTimestamp and the leg values are refreshed, so name, type and open timestamp
        /// keep their values from construction. A leg whose contract ID is not already in Positions
        /// is logged and skipped rather than added, so the set of legs stays as it was at
        /// construction.
        /// </summary>
        internal void Update(Data.CompoundPositionGroup group) {
            CloseTimestamp = group.CloseTimestamp;
            foreach (Data.CompoundLegPosition pos in group.Legs) {
                CompoundLegPosition position = Positions.GetByContractID(pos.ContractID);
                if (position != null) {
                    position.Set(pos);
                    // Broken is only ever set to true, and nothing in this class clears it. A
                    // group therefore stays broken even if a later update gives the leg non-zero
                    // volume again.
                    if (position.Net.Volume == 0)
                        Broken = true;
                } else {
                    Log.WriteLine("Unknown leg contract {0} in group {1}", new object[] { pos.ContractID, ID });
                }
            }
        }
        #endregion

        #region Private members
        private Account account;
        private CompoundLegPositionList positions;
        private string name;
        private Data.CompoundType type;
        private System.DateTime timestamp;
        private System.DateTime closeTimestamp;
        private bool broken;
        #endregion

        #region Public properties
        public Account Account {
            get { return account; }
            private set { account = value; }
        }
        public CompoundLegPositionList Positions {
            get { return positions; }
            private set { positions = value; }
        }
        public string Name {
            get { return name; }
            private set { name = value; }
        }
        public Data.CompoundType Type {
            get { return type; }
            private set { type = value; }
        }
        public System.DateTime Timestamp {
            get { return timestamp; }
            private set { timestamp = value; }
        }
        public System.DateTime CloseTimestamp {
            get { return closeTimestamp; }
            private set { closeTimestamp = value; }
        }
        public bool Broken {
            get { return broken; }
            private set { broken = value; }
        }
        #endregion
    }
}
